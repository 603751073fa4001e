/*
 * Plays the ButtonClick sound through AudioManager on every pointer click of the required Toggle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
[DisallowMultipleComponent]
public class ToggleSound : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlayLocalSound("ButtonClick");
    }
}
