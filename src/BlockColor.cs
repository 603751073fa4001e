using System;
using UnityEngine;

/// <summary>
/// One group of the home scenery tinted by DayNightCycleManager: its material and the shader
/// values (x saturation, y brightness, z contrast, w threshold) at night and by day.
/// </summary>
[Serializable]
public class BlockColor
{
    public Material Material;
    public Vector4 TargetColor;
    public Vector4 BaseColor;
}
