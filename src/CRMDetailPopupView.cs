/*
 * Fills a detail popup for one CRM event read from the static CRMDetailPopup state, picking the
 * "Attracing" or "Reception" images and note according to CRMDetailPopup.IsAttracing. AfterShow
 * loads the banners, end time and note, then sets the status panel, the reward list and the
 * download overlay, and starts a 30-second repeating CheckFullAndEndTime that BeforeClose cancels.
 * CheckFullAndEndTime is the shared gate: when the event is outside its time window or full, it
 * overrides the status panel and blocks joining and downloading. Results from CRMService are
 * stored with Put and redrawn through CheckCMRStatus.
 */
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class CRMDetailPopupView : CRMDetailPopupViewBase
{
    public Image BannerIntroGame;
    public Text EndTime;
    public Text ContentStatus;
    public Image BannerA;
    public Image BannerA2;
    public Image BannerB;
    public Image BannerC;
    public Text Note;
    public LayoutElement NoteLayoutElement;
    /// <summary>
    /// CRMStatus (the status text panel) and Joint (the join control) are set as opposites by every
    /// status check: Joint shows only when the event is open, not full, and the user has no entry
    /// yet.
    /// </summary>
    public GameObject CRMStatus;
    public GameObject Joint;
    /// <summary>
    /// Overlay over the download button, shown while downloading is blocked; CheckDownLoad toggles
    /// it only in Reception mode.
    /// </summary>
    public GameObject DownloadInactive;
    public Image ImageAppDownloadBackground;
    public Image ImageAppDownload;
    public Image ImageAppDownloadInactive;
    /// <summary>
    /// Template cloned once per partner trigger under RewardParent; InitDataReward destroys only
    /// active children, so inactive children under RewardParent survive a rebuild.
    /// </summary>
    public CRMRewardItem RewardPrefab;
    public Transform RewardParent;
    public GameObject CRMReward;
    public ScrollRect ScrollRect;
    /// <summary>
    /// Kept at alpha 0 from BeforeShow until the intro banner's load callback, so the content does
    /// not appear before its main image is ready.
    /// </summary>
    public CanvasGroup ContentCanvasGroup;
    public override void BeforeShow()
    {
        base.BeforeShow();
        ContentCanvasGroup.alpha = 0;
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // A vertical normalized position of 1 is the top of a ScrollRect, so each showing starts
        // scrolled to the top.
        ScrollRect.verticalNormalizedPosition = 1f;
        var _event = CRMDetailPopup.CRMEvent;
        var config = DataService<long, MasterData>.Instance.GetOne<MasterCRMConfig>();
        // With no event or no MasterCRMConfig nothing is filled, and the content stays invisible
        // at alpha 0.
        if (_event != null && config != null)
        {
            // LoadSprite runs this callback whether or not a sprite came back, so the content is
            // revealed even if the intro image fails to load.
            LoadSprite(BannerIntroGame, CRMDetailPopup.IsAttracing ? _event.ImageAttracing : _event.ImageReception, () =>
            {
                ContentCanvasGroup.alpha = 1;
            });

            EndTime.text = Service<CRMService>.Instance.EndTimeFormat(_event.EndDate);
            // The label is hidden when EndTimeFormat gives null or an empty string.
            EndTime.gameObject.SetActive(!string.IsNullOrEmpty(EndTime.text));
            LoadSprite(BannerA, CRMDetailPopup.IsAttracing ? _event.ImageBanner1Attracing : _event.ImageBanner1Reception);
            LoadSprite(BannerA2, CRMDetailPopup.IsAttracing ? config.ImageEventAttracingA : config.ImageEventReceptionA);
            LoadSprite(BannerB, CRMDetailPopup.IsAttracing ? config.ImageEventAttracingB : config.ImageEventReceptionB);
            // Attracing mode has no third banner, so BannerC is hidden outright instead of being
            // loaded.
            if (CRMDetailPopup.IsAttracing)
                BannerC.enabled = false;
            else
                LoadSprite(BannerC, config.ImageEventReceptionC);

            Note.text = CRMDetailPopup.IsAttracing ? _event.NoteAttracing : _event.NoteReception;
            // Reads the note's height one frame after its text changes and adds 20 of padding; for
            // example, a note 140 units tall gives a preferred height of 160.
            Runner.DelayOneFrame(() =>
            {
                NoteLayoutElement.preferredHeight = Note.rectTransform.sizeDelta.y + 20;
            });
            if (!CRMDetailPopup.IsAttracing)
            {
                // All three download visuals take the same Reception download image id.
                LoadSprite(ImageAppDownloadBackground, _event.ImageDownloadAppReception);
                LoadSprite(ImageAppDownload, _event.ImageDownloadAppReception);
                LoadSprite(ImageAppDownloadInactive, _event.ImageDownloadAppReception);
            }
            // CheckCMRStatus first draws the status and rewards from cached data; CheckCRMEvent
            // may later redraw them from the service's answer, and CheckDownLoad sets the overlay
            // last.
            CheckCMRStatus();
            // Called by method name: first after 30 seconds, then every 30 seconds. The returned
            // bool is ignored, so while the event stays open and not full, each call changes
            // nothing; once it ends or fills, the panel switches to the blocked message.
            InvokeRepeating("CheckFullAndEndTime", 30, 30);
            CheckCRMEvent();
            InitDataReward();
            CheckDownLoad();
        }
    }

    public override void BeforeClose()
    {
        base.BeforeClose();
        // Stops the repeating check started in AfterShow; the method name string must match the
        // one passed to InvokeRepeating.
        CancelInvoke("CheckFullAndEndTime");
    }

    /// <summary>
    /// In Reception mode only, and only when the user already has an entry that has not received
    /// every reward, asks the service to re-check the entry; success stores and redraws it, and
    /// failure is only logged.
    /// </summary>
    private void CheckCRMEvent()
    {
        if (CRMDetailPopup.IsAttracing) return;
        var _event = CRMDetailPopup.CRMEvent;
        var crm = Service<CRMService>.Instance.Get(_event.Id);

        if (crm != null && !crm.DidReceiveFullReward())
        {
            Service<CRMService>.Instance.CheckCRMEvent(_event, userEvent =>
            {
                Service<CRMService>.Instance.Put(userEvent);
                CheckCMRStatus();
            }, (errorCode, message) =>
            {
                Debug.LogError("Join Error " + message);
            });
        }
    }

    /// <summary>
    /// Hides the image until the asset arrives and leaves it hidden if the sprite is null;
    /// onSuccess is handed to ActionUtil.Execute in both cases.
    /// </summary>
    private void LoadSprite(Image image, long resourceId, System.Action onSuccess = null)
    {
        image.enabled = false;
        AssetManager.Instance.LoadSprite(resourceId, sprite =>
        {
            if (sprite != null)
            {
                image.enabled = true;
                image.sprite = sprite;
            }
            ActionUtil.Execute(onSuccess);
        });
    }

    /// <summary>
    /// Closes the popup by publishing a close command that names this popup's view model type.
    /// </summary>
    public void Close()
    {
        uFrameKernel.Instance.Publish(new ClosePopupCommand()
        {
            ContentType = typeof(CRMDetailPopupViewModel)
        });
    }

    /// <summary>
    /// A blocked event returns early, which also skips the reward rebuild at the end. Otherwise the
    /// user's entry picks the text: NEW, JOINED (shown with CRM_STATUS_SENT) or DONE. Any other
    /// status leaves the previous text in place. Without an entry, the join control is shown
    /// instead.
    /// </summary>
    void CheckCMRStatus()
    {
        var _event = CRMDetailPopup.CRMEvent;
        if (CheckFullAndEndTime()) return;
        var crm = Service<CRMService>.Instance.Get(_event.Id);
        if (crm != null)
        {
            CRMStatus.SetActive(true);
            Joint.SetActive(false);
            switch (crm.EventStatus)
            {
                case UserCRMEventStatus.NEW:
                    ContentStatus.text = string.Format(GameDefine.CRM_STATUS_NEW, _event.Name);
                    break;
                case UserCRMEventStatus.JOINED:
                    ContentStatus.text = string.Format(GameDefine.CRM_STATUS_SENT, _event.Name);
                    break;
                case UserCRMEventStatus.DONE:
                    ContentStatus.text = string.Format(GameDefine.CRM_STATUS_DONE, _event.Name);
                    break;
            }

        }
        else
        {
            CRMStatus.SetActive(false);
            Joint.SetActive(true);
        }
        InitDataReward();
    }

    /// <summary>
    /// Check Full and End time
    /// </summary>
    /// <returns> true if Full or End time </returns>
    bool CheckFullAndEndTime()
    {
        var _event = CRMDetailPopup.CRMEvent;
        // The time window is checked first, so an event that has ended and is also full shows the
        // end message.
        if (!TimeHelper.CheckNowIsInTime(_event.StartDate, _event.EndDate))
        {
            CRMStatus.SetActive(true);
            Joint.SetActive(false);
            ContentStatus.text = GameDefine.CRM_STATUS_IS_END;
            return true;
        }
        if (_event.IsFullMemberReception)
        {
            CRMStatus.SetActive(true);
            Joint.SetActive(false);
            // The format's placeholder is filled with the event's NumberFullMember.
            ContentStatus.text = string.Format(GameDefine.CRM_STATUS_IS_FULL, _event.NumberFullMember);
            return true;
        }
        return false;
    }

    void InitDataReward()
    {
        // The reward section exists only in Reception mode; Attracing mode hides it and builds
        // nothing.
        CRMReward.SetActive(!CRMDetailPopup.IsAttracing);
        if (CRMDetailPopup.IsAttracing) return;
        // Destroy takes effect at the end of the frame, so marking children inside this loop does
        // not disturb the enumeration.
        foreach (Transform child in RewardParent)
        {
            if (child.gameObject.activeSelf)
                Destroy(child.gameObject);
        }

        var masterCrmEvent = CRMDetailPopup.CRMEvent;
        var crm = Service<CRMService>.Instance.Get(masterCrmEvent.Id);
        // Builds one item per partner trigger and marks it received only when the user's entry
        // reports that trigger; with no entry, none are marked.
        foreach (var trigger in masterCrmEvent.MasterPartnerTriggers)
        {
            var _CRM = Instantiate(RewardPrefab, RewardParent);
            _CRM.gameObject.SetActive(true);
            var didReceived = crm != null && crm.DidReceiveReward(trigger);
            _CRM.Init(trigger, didReceived);
        }
    }

    #region Button Click
    public void OnClickJoin()
    {
        var masterCrmEvent = CRMDetailPopup.CRMEvent;
        // When blocked, the end message takes precedence over the full message (the full one uses
        // the _19 format); the status is redrawn either way.
        if (CheckFullAndEndTime())
        {
            if (!TimeHelper.CheckNowIsInTime(masterCrmEvent.StartDate, masterCrmEvent.EndDate))
            {
                RequestHelper.ShowMessage(GameDefine.CRM_STATUS_IS_END);
            }
            else
            {
                if (masterCrmEvent.IsFullMemberReception)
                {
                    RequestHelper.ShowMessage(string.Format(GameDefine.CRM_STATUS_IS_FULL_19, masterCrmEvent.NumberFullMember));
                }
            }
            CheckCMRStatus();

        }
        else
        {
            // Joins always request the Reception type, whatever IsAttracing is.
            Service<CRMService>.Instance.JoinCRMEvent(masterCrmEvent, MasterCRMEventType.Reception, userEvent =>
            {
                Service<CRMService>.Instance.Put(userEvent);
                CheckCMRStatus();
                RequestHelper.ShowMessage(GameDefine.CRM_JOINT);
            }, (errorCode, message) =>
            {
                // Server code 10009 maps to the end message and 10008 to the full message; any
                // other code shows nothing, but the status is still redrawn.
                switch (errorCode)
                {
                    case 10009://crm end
                        RequestHelper.ShowMessage(GameDefine.CRM_STATUS_IS_END);
                        break;
                    case 10008://crm is full member
                        RequestHelper.ShowMessage(string.Format(GameDefine.CRM_STATUS_IS_FULL_19, masterCrmEvent.NumberFullMember));
                        break;
                }
                CheckCMRStatus();
            });
        }
    }

    /// <summary>
    /// Opens the partner's RegisterLink only while the event is open and not full; otherwise it
    /// refreshes the overlay to match the blocked state.
    /// </summary>
    public void OnClickDownLoad()
    {
        if (CheckCanDownLoad())
        {
            var masterCrmEvent = CRMDetailPopup.CRMEvent;
            Application.OpenURL(masterCrmEvent.Partner.RegisterLink);
        }
        else
            CheckDownLoad();
    }
    #endregion

    bool CheckCanDownLoad()
    {
        // Calls CheckFullAndEndTime, so this check also updates the status panel as a side effect.
        return !CheckFullAndEndTime();
    }

    public void CheckDownLoad()
    {
        // In Attracing mode the overlay is left untouched.
        if (CRMDetailPopup.IsAttracing) return;
        DownloadInactive.SetActive(!CheckCanDownLoad());
    }
}
