// Stand-in for the game (RimWorld), not its own code.
using UnityEngine;
using Verse;

namespace RimWorld;

public enum GuestStatus { Guest, Prisoner, Slave }

public class Faction
{
    public bool IsPlayer;
}

public class PrisonerInteractionModeDef : Def;

public class PawnTable;

public class BillStack;

public class Pawn_GuestTracker(Pawn pawn)
{
    private readonly Pawn pawn = pawn;
    readonly HashSet<PrisonerInteractionModeDef> interactions = [];
    GuestStatus status;

    public bool IsPrisoner => status == GuestStatus.Prisoner;
    /// <summary>
    /// newHost is ignored in this stub, which keeps only the status, unlike RimWorld, which records
    /// it as the pawn's host faction.
    /// </summary>
    public void SetGuestStatus(Faction newHost, GuestStatus guestStatus = GuestStatus.Guest) => status = guestStatus;

    public bool HasInteractionWith(Func<PrisonerInteractionModeDef, bool> predicate) => interactions.Any(predicate);

    public void ToggleNonExclusiveInteraction(PrisonerInteractionModeDef mode, bool enabled)
    {
        if (enabled) interactions.Add(mode);
        else interactions.Remove(mode);
    }
}

public class PawnColumnDef : Def
{
    public Type workerClass;
    PawnColumnWorker_Checkbox worker;
    public PawnColumnWorker_Checkbox Worker
    {
        get
        {
            if (worker == null) (worker = (PawnColumnWorker_Checkbox)Activator.CreateInstance(workerClass)).def = this;
            return worker;
        }
    }
}

public abstract class PawnColumnWorker_Checkbox
{
    public PawnColumnDef def;
    public virtual void DoHeader(Rect rect, PawnTable table) => Console.WriteLine(def.label);
    public virtual int GetMinWidth(PawnTable table) => 24;

    public virtual void DoCell(Rect rect, Pawn pawn, PawnTable table)
    {
        if (!HasCheckbox(pawn)) return;
        var oldValue = GetValue(pawn);
        var value = oldValue;
        Widgets.Checkbox(rect.x, rect.y, ref value);
        if (value != oldValue) SetValue(pawn, value, table);
    }

    protected virtual bool HasCheckbox(Pawn pawn) => true;
    protected abstract bool GetValue(Pawn pawn);
    protected abstract void SetValue(Pawn pawn, bool value, PawnTable table);
}
