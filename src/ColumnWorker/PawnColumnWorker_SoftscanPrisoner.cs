/*
 * Adds a checkbox column to a pawn table that shows and toggles whether each prisoner has the
 * softscan interaction enabled, with a second checkbox in the header for the mod-wide default.
 * Cells read and write through the static HasInteraction and SetAllowed, which the guest-status
 * patch also calls. Any change made in the header is written to settings at once.
 */
using PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning.Utils;
using RimWorld;
using UnityEngine;
using Verse;
using Verse.Sound;

namespace PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning.ColumnWorker;

public class PawnColumnWorker_SoftscanPrisoner : PawnColumnWorker_Checkbox
{
    public override int GetMinWidth(PawnTable table)
    {
        return Mathf.Max(base.GetMinWidth(table),
            PawnColumnWorkerUtils.CalculateMinWidth("SoftscanPrisoner"));
    }

    public override void DoHeader(Rect rect, PawnTable table)
    {
        base.DoHeader(rect, table);
        MouseoverSounds.DoRegion(rect);

        var size = 24f;

        // The box is 24 px square and centred horizontally; vertically it sits in a 32 px band
        // that starts 65 px above the header's bottom, inset by (32 - 24) / 2 = 4 px.
        var checkboxRect = new Rect(
            rect.x + (rect.width - size) / 2f,
            rect.y + (rect.height - 65f) + (32 - size) / 2f,
            size,
            size
        );

        var currentValue = PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod.Settings
            .defaultSoftscanPrisoner;
        var oldValue = currentValue;
        Widgets.Checkbox(
            checkboxRect.x,
            checkboxRect.y,
            ref currentValue,
            size
        );
        // Settings are saved only when a click changed the value, not every time the header is
        // drawn.
        if (currentValue != oldValue)
        {
            PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod.Settings
                .defaultSoftscanPrisoner = currentValue;
            PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod.Settings.Write();
        }

        TooltipHandler.TipRegion(checkboxRect, "SoftscanPrisonerDefaultSettingTooltip".Translate());
    }

    protected override bool HasCheckbox(Pawn pawn)
    {
        return pawn.IsPrisoner;
    }

    protected override bool GetValue(Pawn pawn)
    {
        return HasInteraction(pawn);
    }

    protected override void SetValue(Pawn pawn, bool value, PawnTable table)
    {
        SetAllowed(pawn, value);
    }


    public static bool HasInteraction(Pawn pawn)
    {
        // Without Biotech or a bill stack the row reads as unchecked.
        if (!ModsConfig.BiotechActive || pawn.BillStack is null) return false;
        return pawn.IsPrisoner &&
               pawn.guest.HasInteractionWith(mode =>
                   mode == Lomzie.AutomaticSubcoreScanning.PrisonerInteractionModeDefOf.SoftscanPrisoner);
    }

    public static void SetAllowed(Pawn pawn, bool enabled)
    {
        // Non-prisoners are ignored, matching HasCheckbox.
        if (!pawn.IsPrisoner) return;
        pawn.guest.ToggleNonExclusiveInteraction(
            Lomzie.AutomaticSubcoreScanning.PrisonerInteractionModeDefOf.SoftscanPrisoner, enabled);
    }
}
