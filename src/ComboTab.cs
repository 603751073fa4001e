/*
 * Makes a set of buttons act as mutually exclusive tabs. Awake wires each Button's onClick to its
 * list index and activates defaultActiveTab. Each click passes the index to onClickButton and then
 * restyles every tab. The active tab's Button is disabled, its ActiveGO is shown and its
 * DeactiveGO hidden, and the reverse applies to every other tab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ComboTab : MonoBehaviour
{
	[System.Serializable]
	public struct ButtonTab
	{
		public bool IsUseButtonState;
		public GameObject ActiveGO;
		public GameObject DeactiveGO;
		public Button Button;
	}

	public delegate void OnClickButton(int index);
	public OnClickButton onClickButton;
	public List<ButtonTab> listButtons = new List<ButtonTab>();
	public int defaultActiveTab;

	public void Awake()
	{
		for (int i = 0; i < listButtons.Count; i++)
		{
			ButtonTab temp = listButtons[i];

			if (temp.Button != null)
			{
				// A per-iteration copy, so each listener keeps its own index instead of sharing
				// the loop variable.
				int index = i;
				temp.Button.onClick.AddListener(() =>
					{
						onClickAt(index);
					});
			}
		}

		OnActiveTabAt(defaultActiveTab);
	}

	void onClickAt(int index)
	{
		if (onClickButton != null)
		{
			// The delegate runs before the tabs are restyled.
			onClickButton (index);
		}

		OnActiveTabAt(index);
	}

	/// <summary>
	/// An idx outside the list range leaves every tab in the inactive state.
	/// </summary>
	public void OnActiveTabAt(int idx)
	{
		for (int i = 0; i < listButtons.Count; i++)
		{
			ButtonTab temp = listButtons[i];

			if (idx == i)
			{
				OnActiveButton(temp, true);
			} else
			{
				OnActiveButton(temp, false);
			}
		}
	}

	void OnActiveButton(ButtonTab btn, bool isActive)
	{
		if (btn.Button != null)
		{
			// With IsUseButtonState set, the Button's own highlighted or disabled colour
			// (ColorTint) or sprite (SpriteSwap) is applied by hand to its target Image; other
			// transition modes get no visual change here.
			if (btn.IsUseButtonState)
			{
				if (btn.Button.transition == Selectable.Transition.ColorTint)
				{
					Image img = btn.Button.targetGraphic as Image;

					if (img != null)
					{
						img.color = isActive ? btn.Button.colors.highlightedColor : btn.Button.colors.disabledColor;
					}
				}
				else if(btn.Button.transition == Selectable.Transition.SpriteSwap)
				{
					Image img = btn.Button.targetGraphic as Image;

					if (img != null)
					{
						img.sprite = isActive ? btn.Button.spriteState.highlightedSprite : btn.Button.spriteState.disabledSprite;
					}
				}
			}

			// The active tab's Button component is turned off so it takes no clicks, and the
			// inactive tabs are turned back on.
			btn.Button.enabled = !isActive;
		}

		if (btn.ActiveGO != null)
		{
			btn.ActiveGO.SetActive(isActive);
		}

		if (btn.DeactiveGO != null)
		{
			btn.DeactiveGO.SetActive(!isActive);
		}
	}

	/// <summary>
	/// Editor context-menu entry that reapplies the default tab's styling.
	/// </summary>
	[ContextMenu("Test")]
	public void Test()
	{
		OnActiveTabAt (defaultActiveTab);
	}
}
