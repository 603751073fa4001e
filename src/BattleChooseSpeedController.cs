/*
 * Toggles a speed panel. When a speed is picked, it sets BattleManager's time scale, shows the
 * value through the localized SpeedScaleFormat string and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BattleChooseSpeedController : MonoBehaviour {

    public GameObject Panel;
    public TextMeshProUGUI CurrentSpeedText;

    public void BtnOpen()
    {
        if (Panel.gameObject.activeSelf)
        {            
            Panel.gameObject.SetActive(false);
        }
        else
        {
            Panel.gameObject.SetActive(true);
        }
    }

    public void BtnSpeedUp(float value)
    {
        BattleManager.Instance.TimeScale = value;
        CurrentSpeedText.text = string.Format(Localize.Get("SpeedScaleFormat"), value);        
        Panel.gameObject.SetActive(false);
    }
	
}
