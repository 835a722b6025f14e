// Stand-in for the game's engine (UnityEngine), not its own code.
namespace UnityEngine;

public record struct Rect(float x, float y, float width, float height);

public record struct Vector2(float x, float y);

public static class Mathf
{
    public static int Max(int a, int b) => Math.Max(a, b);
    public static int CeilToInt(float f) => (int)Math.Ceiling(f);
}
