/*
 * Runs the status bar UI: the header title, a newbie-quest button with looping DOTween pulses, a
 * three-slot banner carousel and a stamina countdown that ticks once per second. Bind caches the
 * CanvasGroup, which VisibleChanged and IsLockStatusBarChanged use for alpha and input. AfterBind
 * subscribes to the quest and title events and to StatusBarService type changes, then locks the
 * bar. A refresh waits a frame, updates the badge and hands the screen type to StatusBarService.
 * On a visible bar with no screen type, it then refreshes the quest button and the banners. A
 * quest-open request made away from home is held and carried out when the sequence-task flag turns
 * false at home.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using System.Text;
using TMPro;
using DG.Tweening;

public class StatusBarView : StatusBarViewBase
{
    /// <summary>
    /// Distance in local units between neighbouring banner slots. One carousel step moves
    /// ParentBanners by this amount, and a wrapped slot jumps three times it, 780.
    /// </summary>
    private const int BannerSize = 260;
    /// <summary>
    /// Duration in seconds of one carousel step tween.
    /// </summary>
    private const float MoveTime = 0.35f;

    /// <summary>
    /// Set in Bind. While it is null, visibility and lock changes return early.
    /// </summary>
    CanvasGroup _canvasGroup = null;

    public GameObject _ObjBarBg = null;
    public TextMeshProUGUI _TxtTitle = null;
    public BlackCoverHandler _CoverHandler = null;
    public Text _txtRemaingTime = null;
    public TextMeshProUGUI _TxtQuestStatus = null;
    public RectTransform _RectQuestStatus = null;
    public GameObject _ContentQuestNewbie = null;
    public GameObject _BtnQuestNewbie = null;
    public GameObject _ObjQuestStatus = null;
    public RectTransform _RectQuestIcon = null;
    public RectTransform _RectPassBonus = null;
    public GameObject UserInfoObj = null;
    public Image Badge = null;

    /// <summary>
    /// Looping scale tween on the quest icon. While it is non-null the pulse is running, and
    /// PlayAnimQuestBtn will not start a second one.
    /// </summary>
    private Tweener _tweenerQuest = null;
    /// <summary>
    /// Looping x-swing tween on the quest status label, guarded the same way as _tweenerQuest.
    /// </summary>
    private Tweener _tweenerQuestStatus = null;
    /// <summary>
    /// Rest position of the quest status label. Its tween swings x between 148 and 130.
    /// </summary>
    private static readonly Vector3 PosActiveQuestStatus = new Vector3(148f, 50f, 0f);
    /// <summary>
    /// Pass bonus position used when no newbie quest button is shown.
    /// </summary>
    private static readonly Vector3 PosActiveQuest = new Vector3(0f, -128f, 0f);
    /// <summary>
    /// Pass bonus position when the quest button is shown: 155 units further right.
    /// </summary>
    private static readonly Vector3 PosInactiveQuest = new Vector3(155f, -128f, 0f);
    /// <summary>
    /// Set when the quest content opens. A later close returns home and rebuilds the button only
    /// after such an open.
    /// </summary>
    private bool hasOpen = false;
    /// <summary>
    /// True when an open-quest request arrived away from home. HasSequenceTaskChanged consumes it,
    /// and a close request clears it.
    /// </summary>
    private bool delayOpenQuestNewbie = false;
    //--------------
    public override void Bind()
    {
        base.Bind();

        // If this object has no CanvasGroup, visibility and lock changes are ignored.
        _canvasGroup = GetComponent<CanvasGroup>();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        this.OnEvent<OpenNewbieQuestCommand>().Subscribe(OpenNewbieQuestCommandHandler);
        this.OnEvent<CloseNewbieQuestCommand>().Subscribe(CloseNewbieQuestCommandHandler);
        this.OnEvent<ChangeHeaderTitleCommand>().Subscribe(ChangeHeaderCommandHandler);
        Service<StatusBarService>.Instance.RegisterTypeChange(OnChangeSetting);
        // The bar starts locked, so it takes no input until the flag is cleared.
        StatusBar.IsLockStatusBar = true;
    }

    public override void HasSequenceTaskChanged(bool arg1)
    {
        base.HasSequenceTaskChanged(arg1);
        // A held request runs only when the sequence-task flag turns false and the player is at
        // home.
        if (!arg1 && this.delayOpenQuestNewbie && (Service<HomeService>.Instance.AtHome)) {
            this.delayOpenQuestNewbie = false;
            StatusBar.ExecuteOpenQuestNewbie();
        }
    }

    public override void VisibleChanged(bool arg1)
    {
        if (_canvasGroup == null) {
            return;
        }

        // Hiding only changes alpha; the GameObject itself is not deactivated here.
        _canvasGroup.alpha = arg1 ? 1f : 0f;

        if (arg1) {
            // Each time the bar becomes visible, the banners are re-read from master data and the
            // carousel is recentered on the first banner.
            StartCoroutine(LoadBanners());
        } else {
            // Hiding also locks input, so a bar that is shown again stays non-interactive until it
            // is unlocked.
            StatusBar.IsLockStatusBar = true;
        }
    }

    public override void IsLockStatusBarChanged(bool arg1)
    {
        base.IsLockStatusBarChanged(arg1);
        if (_canvasGroup == null) {
            return;
        }

        // While locked, the bar neither takes clicks nor blocks raycasts.
        _canvasGroup.interactable = !arg1;
        _canvasGroup.blocksRaycasts = !arg1;
    }

    void CheckBadges()
    {
        var hasBadge = false;
        // The badge shows only when NewsService reports new news.
        hasBadge = hasBadge | NewsService.HasNewNews();
        SetActive(Badge, hasBadge);
    }

    public void OpenNewbieQuestCommandHandler(OpenNewbieQuestCommand command)
    {
        // Layers are closed whether the quest opens now or is held for later.
        Publish(new CloseAllLayerCommand());
        if ((Service<HomeService>.Instance.AtHome)) {
            this.delayOpenQuestNewbie = false;
            StatusBar.ExecuteOpenQuestNewbie();
        } else {
            // Away from home the open is held; HasSequenceTaskChanged carries it out later.
            this.delayOpenQuestNewbie = true;
        }
    }

    public void CloseNewbieQuestCommandHandler(CloseNewbieQuestCommand command)
    {
        this.delayOpenQuestNewbie = false;
        if (StatusBar != null) {
            StatusBar.ExecuteCloseQuestNewbie();
        }
    }

    void CheckUpdateButton()
    {
        // The animations and layout below need all four references. If any one is missing, the
        // whole update is skipped, including the pass bonus check.
        if ((_BtnQuestNewbie == null) ||
            (_RectPassBonus == null) ||
            (_RectQuestIcon == null) ||
            (_RectQuestStatus == null)) {

            return;
        }

        var questStatus = Service<QuestService>.Instance.GetStatusCurrentQuestNewbie();
        // With no current newbie quest, the button is hidden, the pass bonus takes its place and
        // both pulse tweens stop.
        if (questStatus == QuestStatus.None) {
            SetActive(_BtnQuestNewbie, false);
            _RectPassBonus.anchoredPosition = PosActiveQuest;
            PlayAnimQuestBtn(false);
            PlayAnimQuestStatus(false);
        } else {
            SetActive(_BtnQuestNewbie, true);
            _RectPassBonus.anchoredPosition = PosInactiveQuest;
            PlayAnimQuestBtn(true);
            PlayAnimQuestStatus(true);

            // A cleared quest with an unclaimed reward shows the reward text; every other status
            // except None shows the quest text.
            var questStatusContent = questStatus == QuestStatus.ClearNotReceivedReward ?
                                    Localize.Get("QuestNewbie_HasReward") :
                                    Localize.Get("QuestNewbie_HasQuest");

            Utilities.SetText(_TxtQuestStatus, questStatusContent, "{0}");
        }

        // PassBonusService decides whether the pass bonus panel shows: the first and third
        // callbacks show it and the second hides it. The branches above set only its position.
        Service<PassBonusService>.Instance.CheckPassBonus(
            (master) => {
                SetActive(_RectPassBonus, true);
            },
            () => {
                SetActive(_RectPassBonus, false);
            },
            (master) => {
                SetActive(_RectPassBonus, true);
            }
        );
    }


    /// <summary>
    /// Starts an endless yoyo scale between 1 and 1.05 over 0.4 s, or kills it and resets the
    /// scale. A call matching the current state returns early and leaves _ObjQuestStatus untouched.
    /// </summary>
    void PlayAnimQuestBtn(bool arg1)
    {
        if (arg1) {
            if (_tweenerQuest != null) {
                return;
            }
            _RectQuestIcon.localScale = Vector3.one;
            _tweenerQuest = _RectQuestIcon.DOScale(new Vector3(1.05f, 1.05f), 0.4f);
            _tweenerQuest.SetLoops(-1, LoopType.Yoyo);
        } else {
            if (_tweenerQuest == null) {
                return;
            }
            // Kill(false) stops the tween without jumping to its end value, so the scale is reset
            // by hand.
            _tweenerQuest.Kill(false);
            _tweenerQuest = null;
            _RectQuestIcon.localScale = Vector3.one;
        }
        SetActive(_ObjQuestStatus, arg1);
    }

    void PlayAnimQuestStatus(bool arg1)
    {
        if (arg1) {
            if (_tweenerQuestStatus != null) {
                return;
            }
            _RectQuestStatus.localPosition = PosActiveQuestStatus;
            // Swings x from 148 to 130 and back, 0.4 s each way.
            _tweenerQuestStatus = _RectQuestStatus.DOLocalMoveX(130f, 0.4f);
            _tweenerQuestStatus.SetLoops(-1, LoopType.Yoyo);
        } else {
            if (_tweenerQuestStatus == null) {
                return;
            }
            _tweenerQuestStatus.Kill(false);
            _tweenerQuestStatus = null;
            // A stopped tween is put back at the rest position instead of being left mid-swing.
            _RectQuestStatus.localPosition = PosActiveQuestStatus;
        }
    }

    public override void TitleChanged(string arg1)
    {
        if (_TxtTitle == null) {
            return;
        }
        // An empty title leaves the previous text in place.
        if (!string.IsNullOrEmpty(arg1)) {
            _TxtTitle.text = arg1;
        }
    }

    /// <summary>
    /// Called when StatusBarService's type changes. The background shows for a non-empty setting. A
    /// CustomTitle set by ChangeHeaderTitleCommand takes precedence over the localized setting
    /// name.
    /// </summary>
    private void OnChangeSetting(StatusBarSetting setting)
    {
        if (setting == null) {
            return;
        }

        SetActive(_ObjBarBg, setting.NonEmpty());
        if (string.IsNullOrEmpty(setting.Name)) {
            return;
        }
        if (string.IsNullOrEmpty(StatusBar.CustomTitle)) {
            StatusBar.Title = Localize.Get(setting.Name);
        } else {
            StatusBar.Title = StatusBar.CustomTitle;
        }
    }

    public void ChangeHeaderCommandHandler(ChangeHeaderTitleCommand command)
    {
        if (StatusBar != null) {

            // Empty titles are ignored, so this handler never sets CustomTitle to an empty value.
            if (string.IsNullOrEmpty(command.Title)) {
                return;
            }

            StatusBar.CustomTitle = command.Title;
            StatusBar.Title = command.Title;
            if (_TxtTitle != null) {
                _TxtTitle.gameObject.SetActive(true);
            }
        }
    }

    public override void ShowQuestChanged(bool arg1)
    {
        base.ShowQuestChanged(arg1);

        SetActive(_ContentQuestNewbie, arg1);
        if (_CoverHandler != null) {
            _CoverHandler.VisibleChanged(arg1);
        }

        // While the quest content is open, both button pulses are stopped.
        if (arg1) {
            hasOpen = true;
            PlayAnimQuestStatus(false);
            PlayAnimQuestBtn(false);
        } else if (hasOpen && Service<HomeService>.Instance.AtHome) {
            hasOpen = false;
            Service<HomeService>.Instance.ShowHome();
            CheckUpdateButton();
        }

    }

    public override void RefreshStatusBarExecuted(RefreshStatusBarCommand command)
    {
        base.RefreshStatusBarExecuted(command);
        StartCoroutine(RefreshStatusBarAsyn());
    }

    /// <summary>
    /// Waits one frame before reading state and another after setting CurrentType, then refreshes
    /// the quest button and banners.
    /// </summary>
    private IEnumerator RefreshStatusBarAsyn()
    {
        yield return null;

        //アラートの状態更新
        CheckBadges();

        // In battle with no screen type the bar is hidden and nothing else is refreshed.
        if (StatusBar.LocationType == LocationType.Battle && StatusBar.ScreenType == null) {
            StatusBar.Visible = false;
            yield break;
        }

        Service<StatusBarService>.Instance.CurrentType = StatusBar.ScreenType;

        yield return null;

        // The quest button and banners are refreshed only when there is no screen type and the bar
        // is visible.
        if (StatusBar.ScreenType == null && StatusBar.Visible) {
            CheckUpdateButton();
            ReloadBanner();
        }
    }

    public override void ReloadDataExecuted(ReloadDataCommand command)
    {
        base.ReloadDataExecuted(command);

        // Every non-null slot has its id reset before the banners are refreshed.
        foreach (var banner in listBanner) {
            if (banner != null) {
                banner.ResetId();
            }
        }

        ReloadBanner();
    }

    /// <summary>
    /// Refreshes each slot with the banner it already holds. Slots with no banner are skipped.
    /// </summary>
    private void ReloadBanner()
    {
        foreach (var model in listBanner) {
            if (model.Banner != null) {
                model.Refresh(model.Banner);
            }
        }
    }

    //---- ここからバナー処理 ここから------
    public Transform PanelBanner = null;
    public Transform ParentBanners = null;
    public GameObject PrefabBanner = null;

    private int centerIndex = 0;
    private bool lockMove = false;
    /// <summary>
    /// Seconds between automatic steps. LoadBanners sets it from master settings, or to 7 when that
    /// setting is zero or less.
    /// </summary>
    private float TimeUpdateBanner = 0;
    private float lastUpdateBanner = 0;

    /// <summary>
    /// Off until EnableAutoScroll is called.
    /// </summary>
    private bool _enableAutoScroll = false;
    /// <summary>
    /// The three reusable slots in left, centre, right order. InitListBanner creates them once, and
    /// ClickRight and ClickLeft rotate them.
    /// </summary>
    private List<BannerHandler> listBanner = new List<BannerHandler>();

    public override void Update()
    {
        base.Update();
        if (!_enableAutoScroll) {
            return;
        }
        // Real time since startup is used, so Time.timeScale does not affect auto-scroll. Manual
        // clicks also reset lastUpdateBanner, which delays the next automatic step.
        if (Time.realtimeSinceStartup - lastUpdateBanner > TimeUpdateBanner) {
            lastUpdateBanner = Time.realtimeSinceStartup;
            // No step happens while a battle view model exists, though the timer still restarts.
            if (BattleManager.Instance.battleViewModel == null) {
                ClickRight();
            }
        }
    }

    public void EnableAutoScroll()
    {
        _enableAutoScroll = true;
        // The first automatic step comes a full interval after enabling.
        lastUpdateBanner = Time.realtimeSinceStartup;
    }

    public IEnumerator LoadBanners()
    {
        if (Service<MasterSettingService>.Instance.SettingCommon.TimeUpdateBanner > 0) {
            TimeUpdateBanner = Service<MasterSettingService>.Instance.SettingCommon.TimeUpdateBanner;
        } else {
            TimeUpdateBanner = 7;
        }

        // Slots are created only on the first load; later loads reuse them.
        if (listBanner.Count == 0) {
            yield return StartCoroutine(InitListBanner());
        }

        var static_banners = GetListMasterBanner();
        var loaded_banner_count = static_banners.Count;
        ShowHideBanners(loaded_banner_count > 0);
        if (loaded_banner_count == 0) {
            yield break;
        }
        // Restarts at the first valid banner every time.
        centerIndex = 0;
        ReSetupByCenterIndex();
    }

    private void ShowHideBanners(bool isShow)
    {
        SetActive(PanelBanner, isShow);
    }

    /// <summary>
    /// Slides the strip one slot left to bring the right banner to the centre. lockMove drops
    /// clicks while the tween runs. On completion the leftmost slot is moved to the end, the
    /// sibling order is updated, data is reassigned for the new centerIndex and the strip snaps
    /// back to x 0.
    /// </summary>
    public void ClickRight()
    {
        if (lockMove) {
            return;
        }
        lockMove = true;
        lastUpdateBanner = Time.realtimeSinceStartup;
        var pos = ParentBanners.localPosition;
        // From x 0 the tween goes to -260. After the swap, the moved slot sits 780 further right
        // and the strip returns to 0, so the slots keep fixed positions.
        var toPos = pos - new Vector3(BannerSize, 0f, 0f);
        ParentBanners.DOLocalMoveX(toPos.x, MoveTime, true).SetEase(Ease.OutCubic).OnComplete(() => {
            centerIndex++;
            var model = listBanner[0];
            listBanner.Remove(model);
            // Inserting at index 2 after removing from a three-item list makes the slot the last
            // one.
            listBanner.Insert(2, model);
            model.transform.localPosition += new Vector3(3 * BannerSize, 0, 0);
            for (var i = 0; i < 3; i++) {
                listBanner[i].transform.SetSiblingIndex(i);
            }
            ReSetupByCenterIndex();
            // Only x is reset; y and z keep their values.
            ParentBanners.localPosition = new Vector3(0, ParentBanners.localPosition.y, ParentBanners.localPosition.z);
            lockMove = false;
        });
    }

    public void ClickLeft()
    {
        if (lockMove) {
            return;
        }
        lockMove = true;
        lastUpdateBanner = Time.realtimeSinceStartup;
        var pos = ParentBanners.localPosition;
        var toPos = pos + new Vector3(BannerSize, 0f, 0f);
        // Mirrors ClickRight: the rightmost slot moves to the front, 780 units left.
        ParentBanners.DOLocalMoveX(toPos.x, MoveTime, true).OnComplete(() => {
            centerIndex--;
            var model = listBanner[2];
            listBanner.Remove(model);
            listBanner.Insert(0, model);
            model.transform.localPosition -= new Vector3(3 * BannerSize, 0, 0);
            for (var i = 0; i < 3; i++) {
                listBanner[i].transform.SetSiblingIndex(i);
            }
            ReSetupByCenterIndex();
            ParentBanners.localPosition = new Vector3(0, ParentBanners.localPosition.y, ParentBanners.localPosition.z);
            lockMove = false;
        });
    }

    private IEnumerator InitListBanner()
    {
        // The strip's x is reset before the slots are created, matching the x 0 that every step
        // returns to.
        ParentBanners.localPosition = new Vector3(0, ParentBanners.localPosition.y, ParentBanners.localPosition.z);
        for (var i = 0; i < 3; i++) {
            var go = Instantiate(PrefabBanner);
            go.transform.SetParent(ParentBanners);
            // The chained assignment gives each slot a scale and a local position of (1,1,1).
            go.transform.localScale = go.transform.localPosition = Vector3.one;
            var model = go.GetComponent<BannerHandler>();
            // Clicks on every slot go to NewsService.
            model.Callback = Service<NewsService>.Instance.OnClickBanner;
            listBanner.Add(model);
        }
        yield return null;
    }

    /// <summary>
    /// Fills the three slots with the banners before, at and after centerIndex, wrapping both ways.
    /// With 4 banners and centerIndex 0, the slots get banners 3, 0 and 1; after ClickRight,
    /// centerIndex 1 gives 0, 1 and 2. With one banner, all three slots show it.
    /// </summary>
    private void ReSetupByCenterIndex()
    {
        var banners = GetListMasterBanner();
        var count = banners.Count;
        ShowHideBanners(count > 0);
        if (count == 0) {
            return;
        }
        // A negative index wraps to the last banner and an index past the end wraps to 0. This
        // also covers a list that shrank since the last call.
        if (centerIndex < 0) {
            centerIndex = count - 1;
        }
        if (centerIndex >= count) {
            centerIndex = 0;
        }
        var data0 = banners[centerIndex];
        var left1Index = centerIndex - 1;
        if (left1Index < 0) {
            left1Index = count - 1;
        }
        var data1 = banners[left1Index];
        var right1Index = centerIndex + 1;
        if (right1Index >= count) {
            right1Index = 0;
        }
        var data2 = banners[right1Index];
        var banner0 = listBanner[0];
        banner0.Setup(data1);
        var banner1 = listBanner[1];
        banner1.Setup(data0);
        var banner2 = listBanner[2];
        banner2.Setup(data2);
    }

    public List<MasterBanner> GetListMasterBanner()
    {
        // Only the first group valid now is used, and its banners are filtered again by their own
        // validity. An empty result hides the banner panel.
        var group = DataService<long, MasterData>.Instance.GetAll<MasterBannerGroup>().FirstOrDefault(x => x.IsValidNow());
        if (group == null) {
            return new List<MasterBanner>();
        }
        return group.ListBannerCustom.Where(x => x.IsValidNow()).ToList();
    }

    //---- ここまでバナー処理 ここまで------

    //---- ここからスタミナ時間表示処理　ここから------

    System.IDisposable intervalStamina = null;

    protected override void Start()
    {
        // Updates the countdown every second until OnDestroy disposes the subscription.
        intervalStamina = Observable.Interval(System.TimeSpan.FromMilliseconds(1000f)).Subscribe(_ => UpdateStamina());
    }

    protected override void OnDestroy()
    {
        if (intervalStamina != null) {
            intervalStamina.Dispose();
        }
    }

    private string RemainTime {
        set {
            if (_txtRemaingTime != null) {
                StringBuilder sb = new StringBuilder();
                // Puts a fixed label before the formatted time.
                sb.AppendFormat("あと:{0}", value);
                Utilities.SetText(_txtRemaingTime, sb.ToString(), "{0}");
            }
        }
    }

    private void UpdateStamina()
    {
        if (_txtRemaingTime == null) {
            return ;
        }

        long fullAmountStaminaCount = 0;
        // When the count of stamina to recover is zero or less, the timer text is hidden.
        var remain = Service<UserInfoService>.Instance.TimeToFullStaminaRound(out fullAmountStaminaCount);
        if (fullAmountStaminaCount <= 0) {
            Utilities.SetActive(_txtRemaingTime.gameObject, false);
            return;
        }
        Utilities.SetActive(_txtRemaingTime.gameObject, true);

        // A positive remainder is reduced by one second before formatting.
        if (remain > 0) {
            remain -= 1;
        }
        // Under 100 hours the time is formatted from remain; at 100 hours or more it shows a fixed
        // 99:59:59.
        if ((remain / 60 / 60) < 100) {
            StringBuilder sb = new StringBuilder();
            // After the decrement, remain 3725 gives hours 1, min 62-60=2 and sec 5, shown as
            // 01:02:05; remain 125 gives 02:05 with no hours field.
            long hours = remain / 60 / 60;
            long min  = (remain / 60) - (hours * 60);
            long sec = remain % 60;

            if (hours > 0) {
                sb.AppendFormat("{0:00}:{1:00}:{2:00}", hours, min, sec);
                RemainTime = sb.ToString();
            } else {
                sb.AppendFormat("{0:00}:{1:00}", min, sec);
                RemainTime = sb.ToString();
            }
        } else {
            RemainTime = "99:59:59";
        }
    }

    public void OpenProfile()
    {
        Publish(new OpenScreenCommand() {
            ContentType = typeof(ProfileScreenViewModel),
            BeforeShow = (model) => {
                var profile = (ProfileScreenViewModel)model;
            }
        });
    }
}
