/*
 * Runs a rotating message ticker with a typewriter effect. OnLoadText fills _showTexts with the
 * master notify messages, followed by three random tips. OnShowText types the entry at
 * MailText.MailTextNum and advances the index. When typing ends, a timer of TypeSpeedText seconds
 * runs OnShowText again, so the messages cycle. Once the notifications and three tips have been
 * shown, the index wraps to zero and the tips are drawn again. The user's MailNotificationLabel
 * setting switches the label and stops or restarts the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

public class MailTextView : MailTextViewBase
{
    private List<string> _showTexts;
    /// <summary>
    /// These counts split _showTexts: the first _NumNotifyText entries are notifications and the
    /// rest are tips.
    /// </summary>
    private int _NumNotifyText = 0;
    private int _NumTipsText = 0;

    public GameObject MailGameObject;
    public float TypeSpeed = 0.04f;
    public float TypeSpeedText = 15f;

    private Coroutine _textTween;
    public TextMeshProUGUI TextContent;

    /// <summary>
    /// The pending timer that triggers the next message, kept so it can be cancelled on hide or
    /// destroy.
    /// </summary>
    private IDisposable CheckTimeSpeedText;
    
    private CanvasGroup _canvasGroup;
    
    protected override void Start()
    {
        base.Start();
        // The visibility is refreshed whenever the user settings change, and once at start.
        DataService<long, UserData>.Instance.OnDataChange<UserSetting>(_ =>
        {
            UpdateVisibility();
        }, this);
        UpdateVisibility();
    }

    private void OnSetTween(TextMeshProUGUI txt, string content)
    {
        if (_textTween != null)
        {
            // The previous typing coroutine is stopped, so only one coroutine writes into the text
            // at a time.
            StopCoroutine(_textTween);
        }
        _textTween = StartCoroutine(OnTweenText(txt, content));
    }
    
    IEnumerator OnTweenText(TextMeshProUGUI txt, string str)
    {
        List<string> fullText = new List<string>();
        // A chunk size of 1 makes each character one entry. A newline follows every 25th
        // character, so a 30-character message breaks after its 25th.
        SplitString(str, 1, fullText);
        string content = string.Empty;
        for (int i = 0; i < fullText.Count; i++)
        {
            content += fullText[i];
            if ((i + 1) % 25 == 0)
            {
                content += "\n";
            }
            txt.SetTextFormatLine(content);
            // Each character waits TypeSpeed seconds, so a 30-character message takes about 1.2 s
            // at the 0.04 default.
            yield return new WaitForSeconds(TypeSpeed);
        }

        if (CheckTimeSpeedText != null)
        {
            CheckTimeSpeedText.Dispose();
            CheckTimeSpeedText = null;
        }

        // The next message is queued only after typing finishes, which gives each message
        // TypeSpeedText seconds (15 by default) on screen.
        CheckTimeSpeedText = Observable.Timer(TimeSpan.FromSeconds(TypeSpeedText))
            .Subscribe(_ =>
            {
                ExecuteOnShowText();
            });
    }

    void SplitString(string content, int chunkSize, List<string> outPut)
    {
        for (int i = 0; i < content.Length; i += chunkSize)
        {
            outPut.Add(content.Substring(i, chunkSize));
        }
    }

    public override void OnLoadTextExecuted(OnLoadTextCommand command)
    {
        if (Service<MasterSettingService>.Instance.MasterSettingNotify != null)
        {
            var notifyTexts = Service<MasterSettingService>.Instance.MasterSettingNotify.NotifyMessages;
            // Both collections are rebuilt from scratch, so reloading does not append to the old
            // messages.
            MailText.NotificationText = new ModelCollection<string>();
            if (notifyTexts != null)
            {
                _NumNotifyText = notifyTexts.Count;
                foreach (var notifyText in notifyTexts)
                {
                    MailText.NotificationText.Add(notifyText.Message);
                }
            }

            var tipsTexts = Service<MasterSettingService>.Instance.MasterSettingNotify.TipMessages;
            MailText.TipsText = new ModelCollection<string>();
            if (tipsTexts != null)
            {
                // This replaces the existing count, so reloading keeps the real tip count.
                _NumTipsText = tipsTexts.Count;
                foreach (var tipsText in tipsTexts)
                {
                    MailText.TipsText.Add(tipsText.Message);
                }
            }

            _showTexts = new List<string>();
            foreach (var notifyText in MailText.NotificationText)
            {
                _showTexts.Add(notifyText);
            }

            // With no tips, no tips are added.
            AddTipsTextsRandom();
            
            

            // The label is shown if either message list exists, and the first show starts the
            // loop.
            if (tipsTexts != null || notifyTexts != null)
            {
                MailText.Visible = true;
                ExecuteOnShowText();
            }
            else
            {
                MailText.Visible = false;
            }
        }
    }
    
    /// <summary>
    /// Draws a tip index different from randB, redrawing until it differs; with fewer than two
    /// tips randB is returned.
    /// </summary>
    private int randomDif(int randB)
    {
        if (_NumTipsText < 2)
        {
            return randB;
        }
        int randC = UnityEngine.Random.Range(0, _NumTipsText);
        if (randC == randB)
        {
            return randomDif(randB);
        }
        return randC;
    }

    private void AddTipsTextsRandom()
    {
        if (_NumTipsText == 0)
        {
            return;
        }
        int a = UnityEngine.Random.Range(0, _NumTipsText);
        // Each of the three tips differs from the one before it, though repeats further apart can
        // occur. With two tips, a start of 0 yields 1, 0, 1; with a single tip, that tip is added
        // three times.
        for (int i = 0; i < 3; i++)
        {
            int b = randomDif(a);
            a = b;
            _showTexts.Add(MailText.TipsText[b]);
        }
    }

    private void RemoveTipsTextsRandom()
    {
        // This trims the list back to its first _NumNotifyText entries. With 2 notifications and 5
        // entries, it removes indices 4, 3 and 2.
        for (int i = _showTexts.Count - 1; i > _NumNotifyText - 1; i--)
        {
            _showTexts.RemoveAt(i);
        }
    }

    public override void OnShowTextExecuted(OnShowTextCommand command)
    {
        base.OnShowTextExecuted(command);

        // An empty or out-of-range index is logged and skipped.
        if (_showTexts == null || MailText.MailTextNum >= _showTexts.Count || MailText.MailTextNum < 0)
        {
            Debug.LogError("MailText.MailTextNum >= _showTexts.Count ");
            return;
        }

        OnSetTween(TextContent, _showTexts[MailText.MailTextNum]);
        MailText.MailTextNum++;
        // The index wraps after the notifications plus three tips, or earlier when the list is
        // shorter. With 2 notifications and 3 tips, showing index 4 makes the index 5 > 4, so it
        // resets and the tips are redrawn. With no tips, it wraps after the 2 notifications.
        if (MailText.MailTextNum > _NumNotifyText + 2 || MailText.MailTextNum >= _showTexts.Count)
        {
            MailText.MailTextNum = 0;
            RemoveTipsTextsRandom();
            AddTipsTextsRandom();
        }
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (_canvasGroup == null)
        {
            return;
        }
        // Visibility uses the canvas group's alpha and raycast blocking, so the object stays
        // active.
        _canvasGroup.alpha = arg1 ? 1 : 0;
        _canvasGroup.blocksRaycasts = arg1;
    }

    public void UpdateVisibility()
    {
        var visible = Service<SettingService>.Instance.GetSetting().MailNotificationLabel;
        
        if (!visible)
        {
            // Turning the label off cancels the pending timer, which ends the loop; turning it on
            // starts it again.
            if (CheckTimeSpeedText != null)
            {
                CheckTimeSpeedText.Dispose();
                CheckTimeSpeedText = null;
            }
        }
        else
        {
            ExecuteOnShowText();
            
        }

        SetActive(MailGameObject, visible);
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
        _canvasGroup = GetComponent<CanvasGroup>();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // The messages load as soon as binding completes.
        ExecuteOnLoadText();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (CheckTimeSpeedText != null)
        {
            // The timer is disposed, so it cannot fire OnShowText on a destroyed view.
            CheckTimeSpeedText.Dispose();
            CheckTimeSpeedText = null;
        }
    }
}
