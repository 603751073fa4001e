/*
 * A yes/no popup that keeps its answer callbacks in two queues. Each Show call adds one yes and
 * one no callback, so repeated Show calls before an answer pile up, and one click runs every
 * callback on that side. Hide drops all queued callbacks without running them. Load instantiates
 * the prefab hidden and stretched over its parent, and Show is what makes it visible.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ConfirmPopupNonUFrame : MonoBehaviour
{
	public Text LbTitle;
	public Text LbContent;
	public AnimButton YesButton;
	public AnimButton NoButton;
    public GameObject Pointer;

	readonly Queue<Action> _callbackYesQueue = new Queue<Action>();
	readonly Queue<Action> _callbackNoQueue = new Queue<Action>();

	public void Show(string title, string content, TextAlign textAlign, Action callbackYes, Action callbackNo)
	{
		if (LbTitle != null)
		{
			LbTitle.text = title;
		}

		if (LbContent != null)
		{
			LbContent.text = content;
			// A textAlign other than Left, Mid or Right leaves the content alignment as it was.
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
        
        // Null callbacks are queued too; the click handlers skip them.
        _callbackYesQueue.Enqueue(callbackYes);
        _callbackNoQueue.Enqueue(callbackNo);
        
        gameObject.SetActive(true);
		// Moving to the last sibling draws the popup above the other children of its parent.
		gameObject.transform.SetAsLastSibling();
        HidePointer();

        if (LayerManagerView.Instance != null)
            LayerManagerView.Instance.CloseWebView();
    }

	public void ShowPointer()
    {
		Pointer.SetActive(true);
    }

	public void HidePointer()
    {
		Pointer.SetActive(false);
    }
	
	public void Hide()
	{
        while (_callbackYesQueue.Count > 0)
            _callbackYesQueue.Dequeue();
        while(_callbackNoQueue.Count > 0)
            _callbackNoQueue.Dequeue();
        
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The queue is cleared and the popup hidden, and then all queued yes callbacks run in the order they were queued.
	/// </summary>
	public void OnClickYes()
	{
        // The copy is taken before Hide empties the queue, so a callback that calls Show again
        // keeps its new entries.
        var actions = _callbackYesQueue.ToArray();
		Hide();
        foreach (var action in actions)
        {
            if (action != null)
                action();
        }
	}
	
	public void OnClickNo()
	{
        // Unlike OnClickYes, the no callbacks run while the popup is still shown, and the queues
        // are emptied only afterwards.
        foreach(var action in _callbackNoQueue)
        {
            if (action != null)
                action();
        }
        
		Hide();
	}

    public static ConfirmPopupNonUFrame Load(GameObject parent)
    {
        var prefab = Resources.Load<GameObject>("Prefabs/ConfirmPopupSystem_NonUFrame");
        return Load(prefab, parent);
    }

	public static ConfirmPopupNonUFrame Load(GameObject prefab, GameObject parent)
	{
        var go = Instantiate(prefab);
        go.SetActive(false);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        var rectTrans = go.GetComponent<RectTransform>();
        rectTrans.anchorMin = new Vector2(0f, 0f);
        rectTrans.anchorMax = new Vector2(1f, 1f);
        rectTrans.sizeDelta = new Vector2(0f, 0f);

        return go.GetComponent<ConfirmPopupNonUFrame>();
	}
}
