using TMPro;
using UnityEngine;

/// <summary>
/// One place of the hero ranking screen: the hero's animation is put under it, and its texts show
/// the hero's rank and name.
/// </summary>
public class HeroAnimSlot : MonoBehaviour
{
    public TextMeshProUGUI Rank;
    public TextMeshProUGUI Name;
}
