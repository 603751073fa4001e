using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The speech balloon and tutorial pointer over the guerrilla shop's hero on the home screen; it
/// follows the hero's view.
/// </summary>
public class GuerrillaHeroCanvas : MonoReference<GuerrillaHeroCanvas>
{
    public Text TxtHero;
    public GameObject Balloon;
    public GameObject Pointer;

    public RectTransform Target { get; set; }

    public void Hide()
    {
        this.SetActive(Balloon, false);
        this.SetActive(Pointer, false);
    }

    public void SetHeroText(string text)
    {
        this.SetText(TxtHero, text);
        this.SetActive(Balloon, !string.IsNullOrEmpty(text));
    }

    public void ShowPointer(bool isShow)
    {
        this.SetActive(Pointer, isShow);
    }

    void LateUpdate()
    {
        if (Target != null)
        {
            transform.position = Target.position;
        }
    }
}
