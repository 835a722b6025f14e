/*
 * When a pawn becomes a prisoner of the player faction and the default setting is on, softscanning
 * is enabled on that pawn; other status changes and other hosts are left alone.
 */
using HarmonyLib;
using PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning.ColumnWorker;
using RimWorld;
using Verse;

namespace PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning.Patch;

[HarmonyPatch(typeof(Pawn_GuestTracker), "SetGuestStatus")]
public static class SetGuestStatus_Patch
{
    static void Postfix(Pawn_GuestTracker __instance, Faction newHost, GuestStatus guestStatus)
    {
        if (guestStatus == GuestStatus.Prisoner && newHost != null && newHost.IsPlayer)
        {
            // The pawn is read by reflection from the tracker's field, and a null result skips the
            // change.
            var pawn = Traverse.Create(__instance).Field("pawn").GetValue<Pawn>();
            if (pawn is not null)
            {
                if (PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod.Settings
                    .defaultSoftscanPrisoner)
                {
                    PawnColumnWorker_SoftscanPrisoner.SetAllowed(pawn, true);
                }
            }
        }
    }
}
