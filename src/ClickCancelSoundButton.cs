/*
 * Plays the local "ButtonCancel" sound on every click of the required Button, using a listener
 * added in Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[DisallowMultipleComponent]
public class ClickCancelSoundButton : MonoBehaviour {

    private void Start()
    {
        var button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        AudioManager.Instance.PlayLocalSound("ButtonCancel");
    }
}
