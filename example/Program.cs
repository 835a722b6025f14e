// The start: does the game's part for the mod, printing what the game would show.
#:project ../src/PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning.csproj
#:property PublishAot=false
using PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning;
using RimWorld;
using UnityEngine;
using Verse;

// Settings go to a new empty folder, so the run never reads a default saved by an earlier one.
ModSettings.ConfigFolder = Directory.CreateTempSubdirectory().FullName;
var content = new ModContentPack(".");
var mod = new PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning_Mod(content);
content.LoadContent();
Console.WriteLine($"== {mod.SettingsCategory()}:");
// The settings box sits at the rectangle's right edge, x 576 to 600 and y 0 to 24, so this click
// flips the default once.
Widgets.Click = new Vector2(580, 4);
mod.DoSettingsWindowContents(new Rect(0, 0, 600, 400));
var worker = content.PawnColumnDefs[0].Worker;
Console.WriteLine($"== Column, {worker.GetMinWidth(null)} px:");
worker.DoHeader(new Rect(0, 0, 80, 100), null);
var colony = new Faction { IsPlayer = true };
foreach (var (host, status) in new[] { (colony, GuestStatus.Prisoner), (new Faction(), GuestStatus.Prisoner), (colony, GuestStatus.Guest) })
{
    var pawn = new Pawn();
    pawn.guest.SetGuestStatus(host, status);
    Console.WriteLine($"== {status} of {(host.IsPlayer ? "the colony" : "another faction, clicked")}:");
    // Only the other faction's prisoner gets a click, at (12, 12), inside the 24 px box drawn at
    // the cell's corner.
    Widgets.Click = host.IsPlayer ? null : new Vector2(12, 12);
    worker.DoCell(new Rect(0, 0, 80, 30), pawn, null);
}
