/*
 * Drives a hero icon cell that a scroll list recycles. ScrollCellContent copies a HeroIconData
 * cell into the HeroIcon view model, and the change overrides then redraw text, sprites, stars and
 * status overlays. A click runs the view model's click command unless buttons are globally
 * disabled, and a one-shot ForceClickOneTime flag lets a click through anyway. A hold caught by
 * HoldDownHelper opens the hero detail popup instead. Several handlers cache the last value they
 * applied and skip repeats, so a reused cell does not redo identical work.
 */
using System;
using System.Collections.Generic;
using TMPro;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using Publish = uFrame.Kernel.uFrameKernelExtensions;

public class HeroIconView : HeroIconViewBase, IPointerClickHandler, IPointerDownHandler,
    IPointerUpHandler, IScrollItemView
{
    /// <summary>
    /// Rich-text format that IsHighlightLabelChanged wraps around the current label.
    /// </summary>
    private const string HIGH_LIGHT_LABEL = "<color=#8ec53d>{0}</color>";

    #region Auto fill for ScrollRect

    private IItemDelegate _delegate;

    public virtual IItemDelegate Delegate
    {
        get { return _delegate; }
        set { _delegate = value; }
    }

    public virtual void CreateGameObjectDone(IItemDelegate itemDelegate = null)
    {
        this.CreateViewModel<HeroIconViewModel>(itemDelegate);
    }

    public virtual void SetActiveGameObjectDone(bool isActive, IItemDelegate itemDelegate = null)
    {
        this.CheckSetActiveGameObjectDone(isActive, itemDelegate, HeroIcon);
    }


    public virtual void ScrollCellIndex(int idx)
    {
    }

    /// <summary>
    /// The data must be a HeroIconData, or the cast throws. Hero and DataType are set before the
    /// init command, whose handler here runs CheckShowUI. The label command runs last, with the
    /// LabelStatus just assigned.
    /// </summary>
    public virtual void ScrollCellContent(object data)
    {
        if (HeroIcon != null)
        {
            var cell = (HeroIconData)data;
            this.AddDataToViewModel(cell);
            HeroIcon.Hero = cell.Hero;
            HeroIcon.DataType = cell.DataType;
            HeroIcon.ExecuteOnInitHeroIcon();
            HeroIcon.IsInDeck = cell.IsInDeck;
            HeroIcon.DoubleExp = cell.DoubleExp;
            HeroIcon.IconStatus = cell.IconStatus;
            HeroIcon.Label = cell.Label;
            HeroIcon.IsNew = cell.IsNew;
            HeroIcon.Index = cell.Index;
            HeroIcon.LabelStatus = cell.LabelStatus;
            HeroIcon.ExecuteOnChangeLabel(HeroIcon.LabelStatus);
        }
    }

    public virtual void ScrollCellReturn()
    {
    }

    /// <summary>
    /// Copied from the hero on each visibility change. It keeps its last value when there is no
    /// hero.
    /// </summary>
    public long ReceivedDate { get; private set; }

    #endregion Auto fill for ScrollRect


    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public HoldDownHelper HoldDownHelper;

    public TextMeshProUGUI txtLevel;
    public TextMeshProUGUI txtName;
    public TextMeshProUGUI txtOverlimit;

    public GameObject goBgStars;
    public TextMeshProUGUI txtLabel;

    public Image imgHeroIcon;
    public Image imgHeroTypeIcon;

    [Tooltip("group of gameobject known as star of hero")]
    public GameObject goGroupStar;

    /// <summary>
    /// Filled in Awake from goGroupStar's children in sibling order, so entry i is star i.
    /// </summary>
    private List<GameObject> rarityList = new List<GameObject>(6);

    [Tooltip("list of Sprite known as type of hero")]
    public List<Sprite> heroTypeList = new List<Sprite>(6);

    [Header("Game object that show status of hero icon")]
    public GameObject goSelectedIcon;

    public GameObject goInDeckIcon;
    public GameObject goCheckedIcon;
    public GameObject goDisabledIcon;
    public GameObject goLockIcon;
    public GameObject goNewIcon;
    public GameObject goCollected;

    [Header("For avatar shop only")]
    public GameObject GoLimitTimeSell;
    public GameObject GoNewInAvatarShop;
    public GameObject GoInvalidateInShop;

    /// <summary>
    /// Transform of goGroupStar. OnUpdateRarity shifts it sideways by the number of missing stars.
    /// </summary>
    private Transform _tranGroundRarity;

    public GameObject goLeaderIcon;

    public float StartWidth = 8f;

    /// <summary>
    /// Lets the next click through even while ButtonCommon.DisableAllButton is set. OnPointerClick
    /// clears the flag when it uses it.
    /// </summary>
    public void ForceClickOneTime()
    {
        _forceClickOneTime = true;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A non-interactable icon ignores clicks entirely. The tutorial notification and the click
        // sound fire only when the click command actually runs.
        if (HeroIcon.Interactable)
        {
            if (!ButtonCommon.DisableAllButton || _forceClickOneTime)
            {
                _forceClickOneTime = false;
                HeroIcon.ExecuteOnClickHeroIcon();

                EventNotifier<TutorialEvent>.Instance.Notify("OnClickHeroIcon");
                AudioManager.Instance.PlayLocalSound("ButtonClick");
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (HeroIcon.Interactable)
        {
        }
    }

    /// <summary>
    /// Does nothing while a tutorial runs, or for avatars and icons without a hero or data.
    /// </summary>
    private void OpenHeroDetail()
    {
        if (Service<TutorialService>.Instance.IsRunningTutorial())
            return;

        if (HeroIcon.Hero != null && HeroIcon.Data != null && !HeroIcon.Data.IsAvatar)
        {
            uFrameKernelExtensions.Publish(uFrameKernel.Instance, new OpenPopupCommand()
            {
                ContentType = typeof(PopupHeroDetailViewModel),
                OnCreatedViewModel = vm =>
                {
                    var popupVm = vm as PopupHeroDetailViewModel;
                    if (popupVm != null)
                    {
                        // When the popup reports a change to the hero's details, the icon's
                        // CallbackRefreshMainData runs, if one was supplied.
                        popupVm.CallbackWhenChangeHeroDetail = () =>
                        {
                            if (HeroIcon.CallbackRefreshMainData != null)
                            {
                                HeroIcon.CallbackRefreshMainData();
                            }
                        };
                        popupVm.RefIcon = HeroIcon;
                        popupVm.UserHero = HeroIcon.Hero;
                    }
                }
            });
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (HeroIcon.Interactable)
        {
        }
    }

    public void Awake()
    {
        // The hold listener is wired before the star lookup. If goGroupStar is missing,
        // hold-to-open still works, but rarityList stays empty and _tranGroundRarity stays null,
        // which makes OnUpdateRarity a no-op.
        if (this.HoldDownHelper != null)
        {
            this.HoldDownHelper.Callback.AddListener(OpenHeroDetail);
            this.HoldDownHelper.Threshold = 0.5f;
        }

        rarityList.Clear();
        if (goGroupStar == null)
            return;

        for (int i = 0; i < goGroupStar.transform.childCount; i++)
        {
            var goRarity = goGroupStar.transform.GetChild(i).gameObject;
            rarityList.Add(goRarity);
        }

        _tranGroundRarity = goGroupStar.transform;
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActiveScale(arg1);

        if (HeroIcon != null && HeroIcon.Hero != null)
        {
            // Keeps the last received date readable from the view after the hero's data is bound.
            ReceivedDate = HeroIcon.Hero.ReceivedDate;
        }
    }

    public override void OnInitHeroIconExecuted(OnInitHeroIconCommand command)
    {
        base.OnInitHeroIconExecuted(command);
        CheckShowUI();
    }

    private void CheckShowUI()
    {
        // goBgStars only gates this method; with it unassigned, no avatar or shop badges are
        // updated. Avatars hide the stars, the level and the type icon.
        if (HeroIcon == null || HeroIcon.Data == null || goBgStars == null)
            return;
        goGroupStar.SetActive(!HeroIcon.Data.IsAvatar);
        txtLevel.gameObject.SetActive(!HeroIcon.Data.IsAvatar);
        SetActive(imgHeroTypeIcon, !HeroIcon.Data.IsAvatar);

        // Reset first so that only the limited-time branch can turn the invalid badge on.
        SetActive(GoInvalidateInShop, false);
        if (HeroIcon.Data.IsAvatar)
        {
            // Limited-time selling takes priority over the new badge. An avatar outside its
            // selling time is also flagged invalid on the view model.
            if (HeroIcon.Data.LimitTimeSell)
            {
                SetActive(GoNewInAvatarShop, false);
                SetActive(GoLimitTimeSell, true);
                HeroIcon.IsInvalidateInShop = !HeroIcon.Data.IsInTimeForSell;
                SetActive(GoInvalidateInShop, !HeroIcon.Data.IsInTimeForSell);
            }
            else if (HeroIcon.Data.NewInAvatarShop)
            {
                SetActive(GoNewInAvatarShop, true);
                SetActive(GoLimitTimeSell, false);
            }
            else
            {
                SetActive(GoNewInAvatarShop, false);
                SetActive(GoLimitTimeSell, false);
            }
        }
        else
        {
            SetActive(GoLimitTimeSell, false);
            SetActive(GoNewInAvatarShop, false);
        }
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    /// <summary>
    /// Cached so recycled cells skip re-applying the same badge; it starts at -1, so the first
    /// value is always applied.
    /// </summary>
    private int _lastHeroType = -1;
    public override void HeroTypeChanged(HeroType arg1)
    {
        int newType = (int) arg1;

        if (_lastHeroType == newType)
        {
            return;
        }

        _lastHeroType = newType;

        Sprite spriteHero = GetSpriteTypeHero(arg1);

        // The image is disabled when no sprite matches, for example when fewer than six type
        // sprites are assigned.
        if (imgHeroTypeIcon != null)
            imgHeroTypeIcon.enabled = spriteHero != null;

        SetImage(imgHeroTypeIcon, spriteHero);
    }

    public override void LevelChanged(int arg1)
    {
        if (txtLevel != null)
        {
            // Levels of zero or below hide the text component, but the text is still updated.
            txtLevel.enabled = arg1 > 0;
        }

        txtLevel.SetText(arg1.ToString(), Localize.Get("ICON_LEVEL_FORMAT"));
    }

    public override void NameChanged(string arg1)
    {
        txtName.SetText(arg1, "{0}");
    }

    /// <summary>
    /// Same caching as _lastHeroType: starting at -1 forces the first rarity through, and later
    /// repeats skip the star redraw.
    /// </summary>
    private int _lastRarity = -1;
    public override void RarityChanged(RarityType arg1)
    {
        int newRarity = (int) arg1;

        if (_lastRarity == newRarity)
        {
            return;
        }

        _lastRarity = newRarity;

        OnUpdateRarity(arg1);
    }

    public override void IconChanged(long arg1)
    {
        if (imgHeroIcon != null)
        {
            imgHeroIcon.enabled = arg1 > 0;
        }

        // The load completes later, so the result is applied only if HeroIcon.Icon still equals
        // the requested id. A recycled cell that moved on to another hero keeps its newer sprite,
        // and a null sprite leaves the previous image in place.
        AssetLoaderManager.Instance.LoadSprite(arg1, spr =>
        {
            if (arg1 == HeroIcon.Icon)
            {
                if (spr != null)
                {
                    SetImage(imgHeroIcon, spr);
                }
            }
        });
    }

    /// <summary>
    /// Unlike the other caches this starts at 0. A first status whose integer value is 0 therefore
    /// returns early without touching the overlays.
    /// </summary>
    private int _lastIconStatus;
    public override void IconStatusChanged(HeroIconStatusType arg1)
    {
        int newType = (int)arg1;
        if (_lastIconStatus == newType)
        {
            return;
        }
        _lastIconStatus = newType;

        // Each case sets all three overlays, so at most one is visible. Values not listed here
        // leave the overlays unchanged.
        switch (arg1)
        {
            case HeroIconStatusType.Normal:
                goSelectedIcon.SetActiveScale(false);
                goDisabledIcon.SetActiveScale(false);
                goCheckedIcon.SetActiveScale(false);
                break;
            case HeroIconStatusType.Selected:
                goSelectedIcon.SetActiveScale(true);
                goDisabledIcon.SetActiveScale(false);
                goCheckedIcon.SetActiveScale(false);
                break;
            case HeroIconStatusType.Checked:
                goSelectedIcon.SetActiveScale(false);
                goDisabledIcon.SetActiveScale(false);
                goCheckedIcon.SetActiveScale(true);
                break;
            case HeroIconStatusType.Disabled:
                goSelectedIcon.SetActiveScale(false);
                goDisabledIcon.SetActiveScale(true);
                goCheckedIcon.SetActiveScale(false);
                break;
        }
    }

    public virtual Sprite GetSpriteTypeHero(HeroType type)
    {
        // With fewer than six sprites, every type gets null. Otherwise index 0 to 5 maps to
        // Attack, Balanced, Defence, Magic, Support and Rainbow.
        if (heroTypeList == null || heroTypeList.Count == 0 || heroTypeList.Count < 6)
        {
            return null;
        }
        else
        {
            switch (type)
            {
                case HeroType.Attack:
                    return heroTypeList[0];
                case HeroType.Balanced:
                    return heroTypeList[1];
                case HeroType.Defence:
                    return heroTypeList[2];
                case HeroType.Magic:
                    return heroTypeList[3];
                case HeroType.Support:
                    return heroTypeList[4];
                case HeroType.Rainbow:
                    return heroTypeList[5];
                default:
                    return null;
            }
        }
    }

    public virtual void OnUpdateRarity(RarityType rarity)
    {
        if (rarityList == null || rarityList.Count == 0)
            return;

        int numberActive = rarity.ToInt();

        for (var i = 0; i < GameDefine.MAX_HERO_RARITY; ++i)
        {
            // The first missing or null star ends the whole method, so the holder position is not
            // updated in that case.
            if (i > rarityList.Count - 1 || rarityList[i] == null)
                return;

            if (rarityList[i] != null)
            {
                rarityList[i].SetActiveScale(i < numberActive);
            }
        }

        if (_tranGroundRarity == null)
            return;
        // With a rarity count of 3 and StartWidth 8, x becomes (MAX_HERO_RARITY - 3) * 8. Fewer
        // stars push the group further from its zero position.
        float startPosXLargeHero = (GameDefine.MAX_HERO_RARITY - numberActive) * StartWidth;
        _tranGroundRarity.localPosition = new Vector3(startPosXLargeHero, _tranGroundRarity.localPosition.y);
    }

    public override void IsInDeckChanged(bool arg1)
    {
        goInDeckIcon.SetActiveScale(arg1);
    }

    public override void IndexChanged(int arg1)
    {
    }

    public override void IsLockChanged(bool arg1)
    {
        goLockIcon.SetActiveScale(arg1);
    }

    public override void GoldChanged(int arg1)
    {
    }

    public override void TopazChanged(int arg1)
    {
    }

    public override void UpdatePositionExecuted(UpdatePositionCommand command)
    {
        base.UpdatePositionExecuted(command);
        // Places the cell at the command's position, then forces a fixed 80 by 80 size.
        gameObject.GetComponent<RectTransform>().localPosition = command.Argument;
        gameObject.GetComponent<RectTransform>().SetWidth(80);
        gameObject.GetComponent<RectTransform>().SetHeight(80);
    }

    public override void HeroChanged(UserHero arg1)
    {
        base.HeroChanged(arg1);
    }

    public override void IsNewChanged(bool arg1)
    {
        base.IsNewChanged(arg1);
        this.goNewIcon.SetActiveScale(arg1);
    }

    public override void IsCollectedChanged(bool arg1)
    {
        base.IsCollectedChanged(arg1);
        // The overlay is shown while the hero is not collected, the inverse of the flag.
        this.goCollected.SetActiveScale(!arg1);
    }

    public override void BeExpChanged(int arg1)
    {
        base.BeExpChanged(arg1);
    }

    public override void DoubleExpChanged(float arg1)
    {
        base.DoubleExpChanged(arg1);
    }

    public override void LabelChanged(string arg1)
    {
        base.LabelChanged(arg1);
        txtLabel.SetText(arg1, "{0}");
    }

    public override void IsHighlightLabelChanged(bool arg1)
    {
        base.IsHighlightLabelChanged(arg1);
        if (arg1)
        {
            // Wraps the current label in the colour tag, so "Lv" becomes
            // <color=#8ec53d>Lv</color>.
            this.HeroIcon.Label = string.Format(HIGH_LIGHT_LABEL, this.HeroIcon.Label);
        }
        else
        {
            this.HeroIcon.Label = this.HeroIcon.Label;
        }
    }

    public override void IsLeaderChanged(bool arg1)
    {
        base.IsLeaderChanged(arg1);
        goLeaderIcon.SetActiveScale(arg1);
    }

    public override void OverlimitTimeChanged(string arg1)
    {
        base.OverlimitTimeChanged(arg1);
        txtOverlimit.SetText(arg1, "{0}");
    }

    private bool _forceClickOneTime;
    private long _lastIconId;
}
