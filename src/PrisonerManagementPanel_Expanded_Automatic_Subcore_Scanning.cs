/*
 * The mod entry point loads settings into a static field that the column worker and the patch
 * read. It then applies every Harmony patch in the assembly, so Settings is set before any patch
 * runs. The settings window edits the same default as the column header.
 */
using HarmonyLib;
using Verse;

namespace PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning;

public class PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod : Mod
{
    public static PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Settings Settings;

    public PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod(ModContentPack content) : base(content)
    {
        Settings = GetSettings<PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Settings>();
        var harmony = new Harmony("sysavex.PrisonerManagementPanel.EX.ASS");
        harmony.PatchAll();
    }


    public override void DoSettingsWindowContents(UnityEngine.Rect inRect)
    {
        var listingStandard = new Listing_Standard();
        listingStandard.Begin(inRect);

        listingStandard.CheckboxLabeled("SoftscanPrisonerDefaultSetting_Label".Translate(),
            ref Settings.defaultSoftscanPrisoner, "SoftscanPrisonerDefaultSettingTooltip".Translate());
        listingStandard.Gap();

        listingStandard.End();
        // Settings are written after each draw of the window, so a toggle persists without a
        // separate save step.
        Settings.Write();
    }

    public override string SettingsCategory()
    {
        return "PrisonerManagementPanel Extended Automatic Subcore Scanning";
    }
}

public class PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Settings : ModSettings
{
    public bool defaultSoftscanPrisoner = false;

    public override void ExposeData()
    {
        base.ExposeData();
        // A save without this key loads as false.
        Scribe_Values.Look(ref defaultSoftscanPrisoner, "defaultSoftscanPrisoner", false);
    }
}
