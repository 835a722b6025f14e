// Stand-in for the game's sounds (Verse.Sound): there is no sound device.
namespace Verse.Sound;

public static class MouseoverSounds
{
    public static void DoRegion(UnityEngine.Rect rect) { }
}
