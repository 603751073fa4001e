/*
 * Player row in the real-time battle list: shows name and status text, ignores cooldown and
 * disconnect changes, and when hidden resets the status to the localized WAITING text, asks the
 * view model to remove its disconnect cooldown, then deactivates.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerItemView : PlayerItemViewBase
{
	// Write your custom code here
    public Text NameText;
    public Text DisplayText;

    public override void NameChanged(string arg1)
    {
        NameText.text = arg1;
    }

    public override void DisplayStatusChanged(string arg1)
    {
        DisplayText.text = arg1;
    }

    public override void CooldownChanged(int arg1)
    {
   
    }

    public override void IsDisconnectChanged(bool arg1)
    {
      
    }

	public override void Bind()
	{
		
		base.Bind();
	}
	public override void VisibleChanged(bool arg1)
	{
		if (arg1)
		{
			gameObject.SetActive(true);
		}
		else
		{
			DisplayText.text = Localize.Get("WAITING");
			PlayerItem.RemoveCooldownDisconnect();
			gameObject.SetActive(false);
		}
	}
}
