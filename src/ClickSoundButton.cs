/*
 * Plays the "ButtonClick" sound through the audio manager each time the Button on this object is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
[RequireComponent(typeof(Button))]
public class ClickSoundButton : MonoBehaviour
{
    private void Start()
    {
        var button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }
    private void OnClick()
    {
        AudioManager.Instance.PlayLocalSound("ButtonClick");
    }
}
