/*
 * Plays the sound effect named by SoundEffectKey as soon as a pointer presses on this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickSoundButtonByKey : MonoBehaviour, IPointerDownHandler
{
    public string SoundEffectKey;

    public void OnPointerDown(PointerEventData eventData)
    {
        AudioManager.Instance.PlaySoundEffectByKey(SoundEffectKey, null);
    }
}
