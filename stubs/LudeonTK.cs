// Stand-in for the game's LudeonTK namespace, which the mod names and doesn't use.
namespace LudeonTK;

public class Placeholder;
