using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// System notice with one button, shown without uFrame (before the kernel is up, or over it).
/// </summary>
public class RetryPopupNonUFrame : MonoBehaviour
{
	public Text LbTitle;
	public Text LbContent;
	public Text LbStatusCode;
	public Text LbButton;
	public AnimButton OkButton;

	/// <summary>
	/// Every Show adds its callback, so a notice shown twice before being closed runs both
	/// callbacks on a click.
	/// </summary>
	readonly Queue<Action> _callbackOkQueue = new Queue<Action>();

	public void Show(string title, string content, string buttonText, Action callbackOk)
	{
		Show(title, content, TextAlign.Mid, string.Empty, buttonText, callbackOk);
	}

	public void Show(string title, string content, TextAlign textAlign, string buttonText, Action callbackOk)
	{
		Show(title, content, textAlign, string.Empty, buttonText, callbackOk);
	}

	public void Show(string title, string content, string statusCode, string buttonText, Action callbackOk)
	{
		Show(title, content, TextAlign.Mid, statusCode, buttonText, callbackOk);
	}

	private void Show(string title, string content, TextAlign textAlign, string statusCode, string buttonText, Action callbackOk)
	{
		if (LbTitle != null)
		{
			LbTitle.text = title;
		}

		if (LbContent != null)
		{
			LbContent.text = content;
			switch (textAlign)
			{
				case TextAlign.Left:
					LbContent.alignment = TextAnchor.MiddleLeft;
					break;
				case TextAlign.Mid:
					LbContent.alignment = TextAnchor.MiddleCenter;
					break;
				case TextAlign.Right:
					LbContent.alignment = TextAnchor.MiddleRight;
					break;
			}
		}

		if (LbStatusCode != null)
		{
			LbStatusCode.text = statusCode;
		}

		if (LbButton != null)
		{
			LbButton.text = buttonText;
		}

		_callbackOkQueue.Enqueue(callbackOk);

		gameObject.SetActive(true);
		gameObject.transform.SetAsLastSibling();

		if (LayerManagerView.Instance != null)
			LayerManagerView.Instance.CloseWebView();
	}

	public void Hide()
	{
		_callbackOkQueue.Clear();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// All queued callbacks run in the order they were queued, then the notice closes.
	/// </summary>
	public void OnClickOk()
	{
		var callbacks = _callbackOkQueue.ToArray();
		Hide();
		foreach (var action in callbacks)
		{
			if (action != null)
				action();
		}
	}

	public static RetryPopupNonUFrame Load(GameObject parent)
	{
		var prefab = Resources.Load<GameObject>("Prefabs/RetryPopupSystem_NonUFrame");
		var go = Instantiate(prefab);
		go.SetActive(false);
		go.transform.SetParent(parent.transform);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		var rectTrans = go.GetComponent<RectTransform>();
		rectTrans.anchorMin = new Vector2(0f, 0f);
		rectTrans.anchorMax = new Vector2(1f, 1f);
		rectTrans.sizeDelta = new Vector2(0f, 0f);

		return go.GetComponent<RetryPopupNonUFrame>();
	}
}
