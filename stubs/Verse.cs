// Stand-in for the game (Verse), not its own code. It draws by printing; Widgets.Click is the mouse.
using System.Xml.Linq;
using RimWorld;
using UnityEngine;

namespace Verse;

public class ModContentPack(string rootDir)
{
    public readonly List<PawnColumnDef> PawnColumnDefs = [];

    // After the game makes the mod's class.
    public void LoadContent()
    {
        foreach (var e in Load("Languages/English/Keyed")) Translator.Keyed[e.Name.LocalName] = e.Value;
        foreach (var e in Load("Defs"))
            PawnColumnDefs.Add(new PawnColumnDef
            {
                defName = (string)e.Element("defName"), label = (string)e.Element("label"),
                workerClass = AppDomain.CurrentDomain.GetAssemblies()
                    .Select(a => a.GetType((string)e.Element("workerClass"))).First(t => t != null)
            });
    }

    IEnumerable<XElement> Load(string folder) =>
        Directory.GetFiles($"{rootDir}/{folder}").SelectMany(f => XElement.Load(f).Elements());
}

public abstract class Mod
{
    protected Mod(ModContentPack content) { }

    /// <summary>
    /// A new settings object is made and read on every call here, unlike the game, which keeps one
    /// per mod and returns it again.
    /// </summary>
    public T GetSettings<T>() where T : ModSettings, new()
    {
        var settings = new T();
        if (File.Exists(settings.FilePath)) settings.Scribe(XElement.Load(settings.FilePath), false);
        return settings;
    }

    public virtual void DoSettingsWindowContents(Rect inRect) { }
    public virtual string SettingsCategory() => "";
}

public abstract class ModSettings
{
    public static string ConfigFolder = Path.GetTempPath();
    internal string FilePath => $"{ConfigFolder}/{GetType().Name}.xml";
    public virtual void ExposeData() { }
    public void Write() => Scribe(new XElement("Settings"), true).Save(FilePath);

    internal XElement Scribe(XElement node, bool saving)
    {
        (Scribe_Values.node, Scribe_Values.saving) = (node, saving);
        ExposeData();
        return node;
    }
}

public static class Scribe_Values
{
    internal static XElement node;
    internal static bool saving;

    public static void Look<T>(ref T value, string label, T defaultValue)
    {
        if (saving) node.Add(new XElement(label, value));
        else value = node.Element(label) is { } e ? (T)Convert.ChangeType(e.Value, typeof(T)) : defaultValue;
    }
}

public static class Translator
{
    internal static readonly Dictionary<string, string> Keyed = [];
    public static string Translate(this string key) => Keyed.GetValueOrDefault(key, key);
}

public static class Text
{
    /// <summary>
    /// Width is a flat 7 px a character and height always 22 px here, unlike Unity, which measures
    /// the string in the current font.
    /// </summary>
    public static Vector2 CalcSize(string text) => new(text.Length * 7f, 22f);
}

public static class Widgets
{
    public static Vector2? Click;

    public static void Checkbox(float x, float y, ref bool checkOn, float size = 24f)
    {
        if (Click is { } c && c.x >= x && c.x < x + size && c.y >= y && c.y < y + size) (checkOn, Click) = (!checkOn, null);
        Console.WriteLine(checkOn ? "  [x]" : "  [ ]");
    }
}

public static class TooltipHandler
{
    public static void TipRegion(Rect rect, string tip) => Console.WriteLine("  tip: " + tip);
}

public class Listing_Standard
{
    Rect rect;
    public void Begin(Rect rect) => this.rect = rect;

    public void CheckboxLabeled(string label, ref bool checkOn, string tooltip)
    {
        Console.WriteLine(label);
        Widgets.Checkbox(rect.x + rect.width - 24f, rect.y, ref checkOn);
        TooltipHandler.TipRegion(rect, tooltip);
        Gap(24f);
    }

    public void Gap(float gapHeight = 12f) => rect.y += gapHeight;
    public void End() { }
}

public static class ModsConfig
{
    /// <summary>
    /// A settable field here; in the game it is a read-only property set by the loaded expansions.
    /// </summary>
    public static bool BiotechActive = true;
}

public class Pawn
{
    public Pawn_GuestTracker guest;
    public BillStack BillStack = new();
    public Pawn() => guest = new(this);
    public bool IsPrisoner => guest.IsPrisoner;
}

public class Def
{
    public string defName, label;
}
