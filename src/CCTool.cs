using UnityEngine;

/// <summary>
/// Small helpers shared by the scenes.
/// </summary>
public static class CCTool
{
    public static Color Color255To1(float r, float g, float b, float a)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }
}
