/*
 * Groups the input fields for an equipment cheat's id and count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CheatEquipConfig
{
    public InputField EquipMasterIdInput;
    public InputField EquipNumberInput;
}
