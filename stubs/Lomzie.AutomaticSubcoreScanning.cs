// Stand-in for the subcore scanning mod's DefOf, which that mod's defs fill.
using RimWorld;

namespace Lomzie.AutomaticSubcoreScanning;

public static class PrisonerInteractionModeDefOf
{
    public static PrisonerInteractionModeDef SoftscanPrisoner = new() { defName = "SoftscanPrisoner" };
}
