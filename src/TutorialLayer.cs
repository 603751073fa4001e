/*
 * Singleton overlay for tutorial steps that shows a dimming image with a text box, a pointer on
 * its own canvas, and a paged help panel. ShowText and ShowHelp both activate Content, and
 * ShowText hides the help panel. ShowHelp queues pages that TapHelp advances; once the queue is
 * empty, TapHelp hides the layer and runs the stored callback once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialHelpText
{
    public string Text;
    /// <summary>
    /// ShowHelp sets the panel to this height unless a page overrides it.
    /// </summary>
    public int Height = 280;
}

public class TutorialLayer : MonoBehaviour
{
    private static TutorialLayer _instance;

    public GameObject Content;
    public GameObject TargetParent;
    public GameObject PointerCanvas;
    public GameObject Pointer;
    public Text txtText;
    public Image imgBlack;
    public RectTransform textBg;
    public GameObject HelpBg;
    public Text HelpText;

    private Action _onHelpSuccess;
    
    private Queue<TutorialHelpText> _textQueue = new Queue<TutorialHelpText>();
    
    public static TutorialLayer Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        // Instance is null before Awake and after this object is destroyed; if several exist, the
        // last Awake wins.
        _instance = this;
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    public void Show()
    {
        this.ShowText(string.Empty);
    }

    public void ShowText(string text)
    {
        this.ShowText(text, true, 0);
    }

    public void ShowText(string text, bool showBlack, float y = 0)
    {
        this.txtText.text = text;
        this.Content.SetActive(true);
        this.imgBlack.enabled = showBlack;
        this.textBg.anchoredPosition = new Vector2(0, y);
        // The text box shows only for non-empty text.
        this.textBg.gameObject.SetActive(!string.IsNullOrEmpty(text));
        HideHelp();
    }

    public void Hide()
    {
        this.Content.SetActive(false);
    }
    
    public void TapHelp()
    {
        // Each tap shows the next queued page; the tap after the last page hides the layer.
        if (_textQueue.Count > 0)
        {
            ShowHelp(_textQueue.Dequeue());
        }
        else
        {
            this.Hide();
            if (_onHelpSuccess != null)
            {
                // Cleared before the call, so the callback runs once and can start a new help
                // sequence with its own callback.
                var callback = _onHelpSuccess;
                _onHelpSuccess = null;
                callback();                    
            }
        }
    }

    private void HideHelp()
    {
        this.HelpBg.SetActive(false);
    }

    public void ShowHelp(List<TutorialHelpText> textList, Action onSuccess = null)
    {
        this.Content.SetActive(true);
        this.textBg.gameObject.SetActive(false);
        this.HelpBg.SetActive(true);
        _onHelpSuccess = onSuccess;

        // New pages go after any still queued from an earlier call.
        foreach (var item in textList)
        {
            this._textQueue.Enqueue(item);
        }
        // The first page shows at once; if the queue is empty here, Dequeue throws
        // InvalidOperationException.
        this.ShowHelp(this._textQueue.Dequeue());
    }

    private void ShowHelp(TutorialHelpText tutorialHelpText)
    {
        this.HelpText.text = tutorialHelpText.Text;
        var rect = this.HelpBg.GetComponent<RectTransform>();
        var size = rect.sizeDelta;
        // Only the height changes (280 by default); the width is kept.
        size.y = tutorialHelpText.Height;
        rect.sizeDelta = size;
    }

    public void OnClick()
    {
        EventNotifier<TutorialEvent>.Instance.Notify("OnClickTutorialLayer");
    }

    public GameObject ShowPointer(GameObject target)
    {
        this.PointerCanvas.SetActive(true);
        // A null target keeps the canvas active and hides only the pointer, which
        // ShowPointerConfirmYes uses.
        this.Pointer.SetActive(target != null);
        if (target != null)
        {
            this.Pointer.transform.position = target.transform.position;
        }
        return this.Pointer;
    }

    public void HidePointer()
    {
        // Deactivates the whole pointer canvas; the next ShowPointer activates it again.
        this.PointerCanvas.SetActive(false);
    }
}
