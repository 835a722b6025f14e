using PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning;
using RimWorld;
using UnityEngine;
using Verse;
using Xunit;
using static PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning.PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod;

namespace Tests;

// The game's state is static: one class, one test at a time.
public class ModTests
{
    readonly Faction colony = new() { IsPlayer = true };
    readonly StringWriter shown = new();
    PawnColumnWorker_Checkbox worker;

    public ModTests()
    {
        ModSettings.ConfigFolder = Directory.CreateTempSubdirectory().FullName;
        Console.SetOut(shown);
        Start();
    }

    // The game makes the mod's class, then loads its content.
    Mod Start()
    {
        var content = new ModContentPack(AppContext.BaseDirectory + "../../../../");
        var mod = new PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod(content);
        content.LoadContent();
        // Single fails the test unless Defs hold exactly one column def.
        worker = content.PawnColumnDefs.Single().Worker;
        return mod;
    }

    // What a cell shows; a click lands in its box.
    string Cell(Pawn pawn, bool click = false)
    {
        shown.GetStringBuilder().Clear();
        // (15, 15) lies inside the 24 px box drawn at the cell's corner.
        Widgets.Click = click ? new Vector2(15, 15) : null;
        worker.DoCell(new Rect(0, 0, 30, 30), pawn, null);
        return shown.ToString();
    }

    Pawn Capture(GuestStatus status = GuestStatus.Prisoner, Faction host = null)
    {
        var pawn = new Pawn();
        pawn.guest.SetGuestStatus(host ?? colony, status);
        return pawn;
    }

    [Fact]
    public void StartLoadsTheDefaultThatCaptureApplies()
    {
        Assert.Equal("  [ ]\n", Cell(Capture()));
        Settings.defaultSoftscanPrisoner = true;
        Settings.Write();
        // The restart reads the written file, so the default is now true.
        Start();
        Assert.Equal("  [x]\n", Cell(Capture()));
        Assert.Equal("  [ ]\n", Cell(Capture(host: new Faction())));
        var scanned = Capture();
        // Clearing the default after capture leaves this prisoner checked, even when its status is
        // set again.
        Settings.defaultSoftscanPrisoner = false;
        scanned.guest.SetGuestStatus(colony, GuestStatus.Prisoner);
        Assert.Equal("  [x]\n", Cell(scanned));
    }

    [Fact]
    public void SettingsWindowBoxFlipsTheDefaultForTheNextStart()
    {
        Widgets.Click = new Vector2(580, 4);
        Start().DoSettingsWindowContents(new Rect(0, 0, 600, 400));
        Start();
        Assert.True(Settings.defaultSoftscanPrisoner);
    }

    [Fact]
    public void CellTogglesSoftscanningOfPrisonersOnly()
    {
        var (prisoner, recruit) = (Capture(), new PrisonerInteractionModeDef());
        prisoner.guest.ToggleNonExclusiveInteraction(recruit, true);
        // The first click checks a prisoner that already has another interaction.
        Cell(prisoner, true);
        Assert.Equal("  [x]\n", Cell(prisoner));
        ModsConfig.BiotechActive = false;
        Assert.Equal("  [ ]\n", Cell(prisoner));
        ModsConfig.BiotechActive = true;
        prisoner.BillStack = null;
        Assert.Equal("  [ ]\n", Cell(prisoner));
        prisoner.BillStack = new BillStack();
        // A second click unchecks it and leaves the recruit interaction in place.
        Cell(prisoner, true);
        Assert.Equal("  [ ]\n", Cell(prisoner));
        Assert.True(prisoner.guest.HasInteractionWith(m => m == recruit));
        // A guest gets no box, so even a click prints nothing.
        Assert.Equal("", Cell(Capture(GuestStatus.Guest), true));
    }

    [Fact]
    public void HeaderBoxWritesTheDefaultOnlyOnAClick()
    {
        worker.DoHeader(new Rect(0, 0, 80, 100), null);
        // Drawing without a click saves nothing.
        Assert.Empty(Directory.GetFiles(ModSettings.ConfigFolder));
        Widgets.Click = new Vector2(40, 50);
        worker.DoHeader(new Rect(0, 0, 80, 100), null);
        Start();
        Assert.True(Settings.defaultSoftscanPrisoner);
        // "Softscan" at the stand-in's 7 px a character, plus 20 px.
        Assert.Equal(76, worker.GetMinWidth(null));
    }
}
