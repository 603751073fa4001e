/*
 * Groups the input fields for a material cheat's id and count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CheatMaterialConfig
{
    public InputField InpMasterId;
    public InputField InpNumber;
}
