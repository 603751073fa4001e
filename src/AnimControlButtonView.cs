/*
 * A button for one animation: Setdata writes the animation name into its label, and OnClick passes
 * each click to whatever callback the owner has put in onClickAnimButton.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宣告AnimControlButtonView名稱
/// </summary>
public class AnimControlButtonView : MonoBehaviour
{
	#region Variable
	public TextMeshProUGUI lb_text;
	public Action onClickAnimButton;

	#endregion Variable

	#region Fnction
	/// <summary>
	/// 點擊
	/// </summary>
	public void OnClick()
	{
		if (onClickAnimButton != null)
		{
			onClickAnimButton();
		}
	}
	/// <summary>
	/// 設置數據
	/// </summary>
	public void Setdata(string animName)
	{
		lb_text.text = animName;
	}

	#endregion Fnction
}
