/*
 * Groups the inputs for a hero cheat's id, level, rarity and count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CheatHeroConfig
{
    public InputField MasterIdInput;
    public InputField LevelInput;
    public Dropdown RarityInput;
    public InputField NumberInput;
}
