/*
 * The minimum width is the translated label's width plus padding, rounded up and never below
 * minWidth; a 47.3 px label gives 68.
 */
using UnityEngine;
using Verse;

namespace PrisonerManagementPanel_Expanded_Automatic_Subcore_Scanning.Utils;

public static class PawnColumnWorkerUtils
{
    public static int CalculateMinWidth(string textKey, int minWidth = 30, float padding = 20f)
    {
        var text = textKey.Translate();
        var textSize = Text.CalcSize(text);
        var requiredWidth = Mathf.CeilToInt(textSize.x + padding);
        return Mathf.Max(minWidth, requiredWidth);
    }
}
