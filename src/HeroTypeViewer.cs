/*
 * Shows at most one of six type icons: each image is switched on only when its enum value matches,
 * so a type outside the six leaves all icons hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroTypeViewer : MonoBehaviour
{
    public Image ImgAttack;
    public Image ImgBalanced;
    public Image ImgDefence;
    public Image ImgMagic;
    public Image ImgSupport;
    public Image ImgRainbow;

    public void SetType(HeroType type)
    {
        ImgAttack.gameObject.SetActive(type == HeroType.Attack);
        ImgBalanced.gameObject.SetActive(type == HeroType.Balanced);
        ImgDefence.gameObject.SetActive(type == HeroType.Defence);
        ImgMagic.gameObject.SetActive(type == HeroType.Magic);
        ImgSupport.gameObject.SetActive(type == HeroType.Support);
        ImgRainbow.gameObject.SetActive(type == HeroType.Rainbow);
    }

}
