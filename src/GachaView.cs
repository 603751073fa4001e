/*
 * Runs the gacha screen. It builds one tab per gacha group from master data, fills a grid of pack
 * buttons for the chosen group, and cycles a banner through that group's items on a timer. Init
 * runs each time the view becomes visible. On the first run it creates the tabs and hooks the show
 * animation so a default group is selected once that animation finishes. Choosing a group sets
 * Gacha.CurrentGroup, whose change handler restarts the banner timer; each tick advances
 * Gacha.CurrentBannerItem, whose handler shows that item's art, names and stars. Hiding the view
 * stops every timer and unloads the sprites it loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UniRx;

/// <summary>
/// Pack view models are cached per group in _allPacks, and pack buttons are pooled by deactivating
/// them rather than destroying them.
/// </summary>
public class GachaView : GachaViewBase
{
    [Header("Group Tabs")]
    public ScrollRect GroupScrollRect;
    public Transform ParentGroup;
    public GameObject PrefabGroup;
    public TextMeshProUGUI TmpPageDetail;
    public Image ImageTop;
    public Image ImageMidHero;
    public Image ImageMidEquip;
    public Image ImageBot;
    public Image ImageGachaDetail;
    public Image ImageCharacterLeft;
    public Image ImageCharacterRight;
    public GridLayoutGroup RootPacks;
    /// <summary>
    /// Seconds between banner item advances in ResetTimer; ShowBanner also scales its hold time by
    /// this value.
    /// </summary>
    public float TimeUpdateBanner = 7f;
    /// <summary>
    /// Seconds an item stays on the banner after its SHOW animation completes, before the HIDE
    /// animation plays.
    /// </summary>
    public float TimeHoldBannerItem = 5f;
    [Header("Item Detail")]
    public TextMeshProUGUI TmpItemDescription;
    public GameObject IsHero;
    public Transform HeroAnimHolder;
    public Image ArtImage;
    public Text LbNickname;
    public Text LbName;
    public GameObject[] Stars;
    public AnimatorHelper ItemAnim;
    public AnimatorHelper BannerAnim;
    public AnimatorHelper AnimManager;
    public Image BannerImage;
    public GameObject heroAnimPrefab;
    /// <summary>
    /// Interval subscription from ResetTimer; CurrentBannerItemChanged calls HideBannerItem on a
    /// null item only while this is set.
    /// </summary>
    private IDisposable _updateBannerDisposable;
    private IDisposable _timeBanner;
    private IDisposable _timeBannerItem;
    /// <summary>
    /// Created once by InitHeroAnimation and kept for the life of the view; hiding the view only
    /// unloads its animation.
    /// </summary>
    private HeroAnimationViewModel heroAnimation;
    /// <summary>
    /// Guards the one-time setup in Init: the hero animation and the AnimManager completion
    /// handler.
    /// </summary>
    private bool isInited;
    private IDisposable loadCompleteDisposable;
    /// <summary>
    /// Tab handlers in master Priority then Id order; an empty list is how Init knows the tabs are
    /// not built yet.
    /// </summary>
    private List<GachaGroupHandler> _listGroup = new List<GachaGroupHandler>();
    /// <summary>
    /// Pack view models per group, filled the first time a group is selected and reused afterwards.
    /// </summary>
    private Dictionary<MasterGachaGroup, List<GachaPackViewModel>> _allPacks = new Dictionary<MasterGachaGroup, List<GachaPackViewModel>>();
    /// <summary>
    /// Pool of pack buttons; an inactive button counts as free for PacksOnAdd to reuse.
    /// </summary>
    private readonly List<GachaPackButtonView> _listPackViews = new List<GachaPackButtonView>();
    /// <summary>
    /// Sprite id of the art currently shown in ArtImage, or -1 when none was loaded successfully.
    /// </summary>
    private long _artImageId = -1;

    /// <summary>
    /// Registers the gacha feature as current with the maintenance service each time the screen has
    /// shown.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        Service<MaintenanceService>.Instance.SetCurrentFeature(FeatureDefine.GACHA);
    }

    /// <summary>
    /// Requests the six screen sprites by the ids configured in the settings screen. Each callback
    /// ignores a null sprite, so the image keeps whatever sprite it had. The coroutine yields only
    /// once after issuing the requests, so sprites are applied whenever the loader calls back.
    /// ClearAllImageInView unloads the same six keys.
    /// </summary>
    IEnumerator GenerateBg()
    {
        var _gachaMidHeroId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground("GachaMidHero");
        AssetManager.Instance.LoadSprite(_gachaMidHeroId, sprite =>
        {
            if (sprite == null)
            {
                return;
            }
            ImageMidHero.sprite = sprite;
        });

        var _gachaMidId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground("GachaMid");
        // The "GachaMid" sprite goes to both the top and bottom images.
        AssetManager.Instance.LoadSprite(_gachaMidId, sprite =>
        {
            if (sprite == null)
            {
                return;
            }

            ImageTop.sprite = sprite;
            ImageBot.sprite = sprite;
        });
        var _gachaMidEquipId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground("GachaMidEquip");
        AssetManager.Instance.LoadSprite(_gachaMidEquipId, sprite =>
        {
            if (sprite == null)
            {
                return;
            }
            ImageMidEquip.sprite = sprite;
        });
        var _gachaDetaild = Service<MasterSettingService>.Instance.SettingScreen.GetBackground("GachaDetail");
        AssetManager.Instance.LoadSprite(_gachaDetaild, sprite =>
        {
            if (sprite == null)
            {
                return;
            }
            ImageGachaDetail.sprite = sprite;
        });

        // The character images are resized to the sprite's native size, unlike the background
        // images.
        var _gachaCharacter02Id = Service<MasterSettingService>.Instance.SettingScreen.GetCharacter("GachaCharacter02");
        AssetManager.Instance.LoadSprite(_gachaCharacter02Id, sprite =>
        {
            if (sprite == null)
            {
                return;
            }
            ImageCharacterLeft.sprite = sprite;
            ImageCharacterLeft.SetNativeSize();
        });
        var _GachaCharacter01Id = Service<MasterSettingService>.Instance.SettingScreen.GetCharacter("GachaCharacter01");
        AssetManager.Instance.LoadSprite(_GachaCharacter01Id, sprite =>
        {
            if (sprite == null)
            {
                return;
            }
            ImageCharacterRight.sprite = sprite;
            ImageCharacterRight.SetNativeSize();
        });
        yield return null;
    }

    /// <summary>
    /// Selecting the group that is already current does nothing unless forceUpdate is set. For a
    /// cached group it refreshes each pack's user data and limited count. Otherwise it creates one
    /// pack view model per gacha id in the group and caches them. In both cases Gacha.Packs is then
    /// rebuilt so PacksOnAdd lays out the buttons, and only this tab is marked selected.
    /// </summary>
    private void OnSelectGroup(GachaGroupHandler handler, bool forceUpdate = false)
    {
        if (handler.Group == Gacha.CurrentGroup && forceUpdate == false)
            return;

        Gacha.CurrentGroup = handler.Group;
        var group = handler.Group;
        Gacha.ResultType = group.Type;
        var packs = new List<GachaPackViewModel>();
        if (_allPacks.ContainsKey(group))
        {
            packs = _allPacks[group];
            foreach (var gachaPackViewModel in packs)
            {
                var userGachaData = Service<GachaService>.Instance.GetOrCreateUserByMaster(gachaPackViewModel.UserGacha.MasterId);
                // LimitedGachaCount is -1 when the group is not limited or the user has no group
                // record; otherwise it is the group's LimitedNumber.
                if (handler.Group.Limited == false)
                {
                    userGachaData.LimitedGachaCount = -1;
                }
                else
                {
                    var gachaGroup = Service<GachaService>.Instance.GetUserGachaGroup(handler.Group.Id);
                    if (gachaGroup != null)
                    {
                        userGachaData.LimitedGachaCount = handler.Group.LimitedNumber;
                        gachaPackViewModel.myCurGroup = gachaGroup;
                        if (gachaPackViewModel.OnRefreshLimitNumber != null)
                            gachaPackViewModel.OnRefreshLimitNumber();

                    }
                    else
                        userGachaData.LimitedGachaCount = -1;
                }
                gachaPackViewModel.UserGacha = userGachaData;
            }
        }
        else
        {
            // The empty list is cached before it is filled; it is the same instance, so the cache
            // ends up holding the filled list.
            _allPacks[group] = packs;
            var defaultController = uFrame.Kernel.uFrameKernel.Instance.OneController;
            foreach (var gachaId in group.Gachas)
            {
                var masterData = DataService<long, MasterData>.Instance.Get<MasterGacha>(gachaId);
                var viewModel = defaultController.CreateViewModel<GachaPackViewModel>();
                var userGachaData = Service<GachaService>.Instance.GetOrCreateUserByMaster(gachaId);
                if (handler.Group.Limited == false)
                {
                    userGachaData.LimitedGachaCount = -1;
                }
                else
                {
                    var gachaGroup = Service<GachaService>.Instance.GetUserGachaGroup(handler.Group.Id);
                    if (gachaGroup != null)
                    {
                        userGachaData.LimitedGachaCount = handler.Group.LimitedNumber;
                        viewModel.myCurGroup = gachaGroup;
                        if (viewModel.OnRefreshLimitNumber != null)
                            viewModel.OnRefreshLimitNumber();
                    }
                    else
                        userGachaData.LimitedGachaCount = -1;
                }
                viewModel.UserGacha = userGachaData;
                // A pack tap is forwarded to the controller together with this screen's Gacha view
                // model.
                viewModel.OnSelectThisPack = p =>
                {
                    GachaController.OnSelectGachaPack(Gacha, p);
                };
                packs.Add(viewModel);
            }
        }

        // Clearing first fires PacksOnRemove for the old packs, which frees their buttons for
        // reuse by the adds that follow.
        Gacha.Packs.ClearListViewModel();
        foreach (var pack in packs)
            Gacha.Packs.Add(pack);

        foreach (var wrapper in _listGroup)
            wrapper.SetSelect(wrapper == handler);
    }

    /// <summary>
    /// The first call instantiates one tab per master group, hidden or shown according to
    /// CheckVisibelGroup. Later calls re-check each tab's visibility, reload UserGacha for the
    /// packs on display and re-apply limited counts for the selected tab.
    /// </summary>
    protected void Init()
    {
        if (_listGroup.Count == 0)
        {
            var list = DataService<long, MasterData>.Instance.GetAll<MasterGachaGroup>().OrderBy(x => x.Priority).ThenBy(x => x.Id).ToList();
            foreach (var group in list)
            {
                var obj = Instantiate(PrefabGroup);
                obj.transform.SetParent(ParentGroup);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                var wrapper = obj.GetComponent<GachaGroupHandler>();
                wrapper.SetSelect(false);
                wrapper.Setup(group);
                wrapper.Callback = OnSelectGroup;
                obj.SetActive(GachaController.CheckVisibelGroup(group));
                _listGroup.Add(wrapper);
            }
        }
        else
        {
            foreach (var wrapper in _listGroup)
            {
                wrapper.gameObject.SetActive(GachaController.CheckVisibelGroup(wrapper.Group));
            }
            foreach (var pack in Gacha.Packs)
            {
                pack.UserGacha = Service<GachaService>.Instance.GetOrCreateUserByMaster(pack.UserGacha.MasterId);
            }
            var selectHandler = _listGroup.FirstOrDefault(x => x.IsSelect);
            if (selectHandler != null)
            {
                ForceRefreshLimitedGacha(selectHandler);
            }
        }

        if (isInited == false)
        {
            InitHeroAnimation();
            // When the screen's SHOW animation completes, CurrentGroup is cleared temporarily.
            // This is needed because OnSelectGroup ignores a click on the group that is already
            // current, so clicking that same tab would otherwise do nothing. If no selection
            // happens, the previous group is put back.
            AnimManager.OnAnimationComplete = delegate(string state)
            {
                if (state == TriggerName.SHOW.ToString())
                {
                    var curGroup = Gacha.CurrentGroup;
                    Gacha.CurrentGroup = null;

                    // DefaultGroupSelect None keeps the current tab, and falls back to the first
                    // visible one only if nothing is selected or the selected tab is now hidden.
                    if (GachaViewModel.DefaultGroupSelect == GachaGroupSelect.None)
                    {
                        var currGro = _listGroup.FirstOrDefault(x => x.IsSelect);
                        if (currGro == null || !currGro.gameObject.activeSelf)
                            SelectFirstGroup(GachaGroupSelect.First);
                    }
                    else
                    {
                        SelectFirstGroup(GachaViewModel.DefaultGroupSelect);
                    }

                    if (Gacha.CurrentGroup == null)
                        Gacha.CurrentGroup = curGroup;

                    // Resets the request so the next opening defaults to the first group unless
                    // something sets it again.
                    GachaViewModel.DefaultGroupSelect = GachaGroupSelect.First;

                    TutorialTriggers.Set(TutorialTrigger.ShowGachaScreen);
                }
                BannerAnim.OnAnimationComplete = null;
            };
            isInited = true;
        }
    }

    /// <summary>
    /// Repeats the cached-group refresh from OnSelectGroup without changing the selection or the
    /// pack list. It does nothing for a group whose packs were never built.
    /// </summary>
    private void ForceRefreshLimitedGacha(GachaGroupHandler handler)
    {
        var group = handler.Group;
        var packs = new List<GachaPackViewModel>();
        if (_allPacks.ContainsKey(group))
        {
            packs = _allPacks[group];
            foreach (var gachaPackViewModel in packs)
            {
                var userGachaData = Service<GachaService>.Instance.GetOrCreateUserByMaster(gachaPackViewModel.UserGacha.MasterId);
                if (handler.Group.Limited == false)
                {
                    userGachaData.LimitedGachaCount = -1;
                }
                else
                {
                    var gachaGroup = Service<GachaService>.Instance.GetUserGachaGroup(handler.Group.Id);
                    if (gachaGroup != null)
                    {
                        userGachaData.LimitedGachaCount = handler.Group.LimitedNumber;
                        gachaPackViewModel.myCurGroup = gachaGroup;
                        if (gachaPackViewModel.OnRefreshLimitNumber != null)
                            gachaPackViewModel.OnRefreshLimitNumber();

                    }
                    else
                        userGachaData.LimitedGachaCount = -1;
                }
                gachaPackViewModel.UserGacha = userGachaData;
            }
        }
    }

    /// <summary>
    /// Picks the first visible tab that matches the requested type and clicks it, then scrolls the
    /// tab strip back to the left. When Hero or Equip finds no visible tab, it retries with First.
    /// The recursion stops there, because First with no visible tab does nothing.
    /// </summary>
    private void SelectFirstGroup(GachaGroupSelect type = GachaGroupSelect.First)
    {
        if (type == GachaGroupSelect.None)
            return;

        if (_listGroup.Count > 0)
        {
            GachaGroupHandler handler = null;
            if (type == GachaGroupSelect.First)
            {
                handler = _listGroup.FirstOrDefault(x => x.gameObject.activeSelf);
            }
            else if (type == GachaGroupSelect.Hero)
            {
                handler = _listGroup.FirstOrDefault(x => x.gameObject.activeSelf && x.Group.Type == GachaResultType.Hero);
            }
            else if (type == GachaGroupSelect.Equip)
            {
                handler = _listGroup.FirstOrDefault(x => x.gameObject.activeSelf && x.Group.Type == GachaResultType.Equip);
            }

            if (handler != null)
            {
                handler.OnClick();
                GroupScrollRect.horizontalNormalizedPosition = 0;
            }
            else if (type != GachaGroupSelect.First)
            {
                SelectFirstGroup();
            }
        }
    }

    /// <summary>
    /// Assigned to Gacha.OnRefreshGachaview so outside code can re-run the whole show path.
    /// </summary>
    private void RefreshGachaView()
    {
        VisibleChanged(true);
    }

    /// <summary>
    /// Showing runs Init, reloads the backgrounds, plays the music and the SHOW animation that
    /// completes selection, and asks for a quest check. Hiding idles all three animators, stops the
    /// banner timers and unloads the art, the backgrounds and the hero animation.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            Init();
            Gacha.OnRefreshGachaview = RefreshGachaView;
            StartCoroutine(GenerateBg());
            AudioManager.Instance.PlayMusicByKey("Gacha");
            AnimManager.Play(TriggerName.SHOW);
            Publish(new CheckClearQuestCommand());
        }
        else
        {
            AnimManager.Play(TriggerName.IDLE);
            BannerAnim.Play(TriggerName.IDLE);
            ItemAnim.Play(TriggerName.IDLE);
            ClearTimer();
            // The art id is -1 when nothing is loaded, so only a real sprite is unloaded.
            if (_artImageId != -1)
                clearImageByID(_artImageId);
            ClearAllImageInView();
            if (heroAnimation != null)
            {
                HeroAnimHolder.gameObject.SetActive(false);
                heroAnimation.ExecuteOnUnloadAnimation();
            }
        }
    }

    /// <summary>
    /// Switches the middle image and the page label between the hero and equipment variants; any
    /// type other than Hero gets the equipment label.
    /// </summary>
    public override void ResultTypeChanged(GachaResultType arg1)
    {
        base.ResultTypeChanged(arg1);
        ImageMidHero.gameObject.SetActive(arg1 == GachaResultType.Hero);
        ImageMidEquip.gameObject.SetActive(arg1 == GachaResultType.Equip);
        if (arg1 == GachaResultType.Hero)
            TmpPageDetail.SetText(Localize.Get("GachaPageHero"), "{0}");
        else
            TmpPageDetail.SetText(Localize.Get("GachaPageEquip"), "{0}");
        if (IsHero != null)
            IsHero.gameObject.SetActive(arg1 == GachaResultType.Hero);
    }

    /// <summary>
    /// Reuses the first inactive pooled button by rebinding its view model, or instantiates a new
    /// one under RootPacks. The button is then shown only if the pack is Visible.
    /// </summary>
    public override void PacksOnAdd(GachaPackViewModel arg1)
    {
        var wrapper = _listPackViews.FirstOrDefault(x => !x.gameObject.activeSelf);

        if (wrapper == null)
        {
            wrapper = InstantiateView("GachaPackButton", arg1) as GachaPackButtonView;
            wrapper.transform.SetParent(RootPacks.transform);
            wrapper.transform.localScale = Vector3.one;
            _listPackViews.Add(wrapper);
        }
        else
        {
            wrapper.ViewModelObject = arg1;
        }

        wrapper.gameObject.SetActive(arg1.Visible);
    }

    /// <summary>
    /// Only the first button bound to the pack is hidden, which returns it to the pool.
    /// </summary>
    public override void PacksOnRemove(GachaPackViewModel arg1)
    {
        foreach (var wrapper in _listPackViews)
        {
            if (wrapper.ViewModelObject == arg1)
            {
                wrapper.gameObject.SetActive(false);
                break;
            }
        }
    }

    /// <summary>
    /// The temporary null set by Init's completion handler is ignored here. ResetTimer also clears
    /// the current item, so the UpdateBanner call shows the first item at once instead of after a
    /// full interval.
    /// </summary>
    public override void CurrentGroupChanged(MasterGachaGroup arg1)
    {
        base.CurrentGroupChanged(arg1);
        if (arg1 != null)
        {
            ResetTimer();
            ShowBanner(arg1);

            UpdateBanner();
        }
    }

    /// <summary>
    /// A non-null item is shown. A null item calls HideBannerItem, but only while the interval
    /// timer is running.
    /// </summary>
    public override void CurrentBannerItemChanged(GachaBannerItem arg1)
    {
        base.CurrentBannerItemChanged(arg1);
        if (arg1 != null)
        {
            ShowBannerItem(arg1);
        }
        else
        {
            if (_updateBannerDisposable != null)
            {
                HideBannerItem();
            }
        }
    }

    /// <summary>
    /// Builds the hero animation view under HeroAnimHolder once. A load-complete subscription
    /// reactivates the holder; any previous subscription is disposed before subscribing again.
    /// </summary>
    private void InitHeroAnimation()
    {
        if (heroAnimation != null)
        {
            return;
        }
        heroAnimation = uFrame.Kernel.uFrameKernel.Instance.OneController.CreateViewModel<HeroAnimationViewModel>();
        var heroAnimView = InstantiateView(heroAnimPrefab, heroAnimation);
        var heroAnimTransform = heroAnimView.transform;
        heroAnimTransform.SetParent(HeroAnimHolder);
        heroAnimTransform.localScale = Vector3.one;
        heroAnimTransform.localPosition = Vector3.zero;
        heroAnimTransform.gameObject.SetActive(true);
        Utilities.Dispose(loadCompleteDisposable);
        loadCompleteDisposable = heroAnimation.OnLoadComplete.Subscribe(x =>
        {
            OnHeroAnimationLoadComplete();
        });
    }

    /// <summary>
    /// The tab strip moves in 146-unit steps; it stops when x is above -1, meaning it is already at
    /// the left edge. Example: x = -292 gives floor(-2) = -2, so it tweens to -146 over 0.3 s. From
    /// x = -300, floor(-2.05) = -3 gives -292, which snaps to the next step boundary.
    /// </summary>
    public void MoveLeftTab()
    {
        var rect = ParentGroup.GetComponent<RectTransform>();
        var recentPos = rect.localPosition.x;
        if (recentPos > -1)
        {
            return;
        }
        int index = (int)Math.Floor(Math.Round(recentPos) / 146);
        var pos = (index + 1) * 146;
        DG.Tweening.DOTween.To((val) =>
        {
            rect.localPosition = new Vector3(val, rect.localPosition.y, rect.localPosition.z);
        }, recentPos, pos, 0.3f);
    }

    /// <summary>
    /// Stops once x is within 8 units of the strip's negative width. Example: x = -146 gives
    /// ceil(-1) = -1, so it tweens to -292; from x = -100, ceil(-0.68) = 0 gives -146.
    /// </summary>
    public void MoveRightTab()
    {
        var rect = ParentGroup.GetComponent<RectTransform>();
        var recentPos = rect.localPosition.x;
        if (recentPos < -rect.sizeDelta.x + 8)
        {
            return;
        }
        var index = (int)Math.Ceiling(Math.Round(recentPos) / 146);

        var nextPos = (index - 1) * 146;
        DG.Tweening.DOTween.To((val) =>
        {
            rect.localPosition = new Vector3(val, rect.localPosition.y, rect.localPosition.z);
        }, recentPos, nextPos, 0.3f);
    }
    /// <summary>
    /// Opens a web view popup for the news page linked to the current group. It does nothing when
    /// there is no group or the page is not found.
    /// </summary>
    public void OnGotoPageDetail()
    {
        if (Gacha.CurrentGroup == null)
            return;
        var page = Service<NewsService>.Instance.GetPageById(Gacha.CurrentGroup.PageId);
        if (page != null)
        {
            this.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(WebViewPopupViewModel),
                AfterShow = (vm) =>
                {
                    var newsPopup = vm as WebViewPopupViewModel;
                    if (newsPopup != null)
                        newsPopup.Page = page;
                }
            });

        }
    }

    /// <summary>
    /// Called on every interval tick and once directly from CurrentGroupChanged.
    /// </summary>
    public void UpdateBanner()
    {
        if (Gacha.CurrentGroup != null)
        {
            NextBannerItem();
        }
    }

    /// <summary>
    /// The interval first fires TimeUpdateBanner seconds after subscribing; ClearTimer disposes any
    /// previous interval first so ticks never double up.
    /// </summary>
    private void ResetTimer()
    {
        ClearTimer();
        _updateBannerDisposable = Observable.Interval(TimeSpan.FromSeconds(TimeUpdateBanner)).Subscribe(_ => { UpdateBanner(); });
    }

    /// <summary>
    /// Nulls CurrentBannerItem and disposes all three banner subscriptions. Later code treats a
    /// null field as a stopped timer.
    /// </summary>
    private void ClearTimer()
    {
        if (Gacha.CurrentBannerItem != null)
        {
            Gacha.CurrentBannerItem = null;
        }
        if (_updateBannerDisposable != null)
        {
            _updateBannerDisposable.Dispose();
            _updateBannerDisposable = null;
        }
        if (_timeBanner != null)
        {
            _timeBanner.Dispose();
            _timeBanner = null;
        }
        if (_timeBannerItem != null)
        {
            _timeBannerItem.Dispose();
            _timeBannerItem = null;
        }
    }


    private void HideBannerAnimate()
    {
    }

    /// <summary>
    /// Loads the group banner without waiting and plays its SHOW animation. The hold time is
    /// TimeUpdateBanner times the item count minus 3, for example 7 s and 3 items give 18 s; a
    /// group with no item list gets 5 s. When SHOW completes, a one-shot timer of that length is
    /// started.
    /// </summary>
    private void ShowBanner(MasterGachaGroup group)
    {
        AssetLoaderManager.Instance.LoadSprite(group.Banner, sprite =>
        {
            if (sprite != null)
            {
                BannerImage.sprite = sprite;
                BannerImage.SetNativeSize();
            }
        }, false);
        float time = 5f;
        if (Gacha.CurrentGroup.Items != null)
        {
            time = (TimeUpdateBanner * Gacha.CurrentGroup.Items.Count) - 3f;
        }
        BannerAnim.Play(TriggerName.SHOW);
        BannerAnim.OnAnimationComplete = delegate(string state)
        {
            if (state == TriggerName.SHOW.ToString())
            {
                _timeBanner = Observable.Timer(System.TimeSpan.FromSeconds(time)).Subscribe(_ =>
                {
                    HideBannerAnimate();
                });
            }
            // The handler removes itself so later animation events do not start another timer.
            BannerAnim.OnAnimationComplete = null;
        };
    }

    private void HideBannerItem()
    {
    }

    /// <summary>
    /// Played by the hold timer from ShowBannerItem.
    /// </summary>
    private void HideBannerItemAnimate()
    {
        ItemAnim.Play(TriggerName.HIDE);
    }

    /// <summary>
    /// The keys match the ones GenerateBg loads, so every background and character sprite of the
    /// screen is released.
    /// </summary>
    private void ClearAllImageInView()
    {
        clearImageByID(getImageCharacterIDbyKey("GachaCharacter01"));
        clearImageByID(getImageCharacterIDbyKey("GachaCharacter02"));
        clearImageByID(getImageBackGroundIDbyKey("GachaMidHero"));
        clearImageByID(getImageBackGroundIDbyKey("GachaMid"));
        clearImageByID(getImageBackGroundIDbyKey("GachaMidEquip"));
        clearImageByID(getImageBackGroundIDbyKey("GachaDetail"));
    }

    private long getImageBackGroundIDbyKey(string key)
    {
        return Service<MasterSettingService>.Instance.SettingScreen.GetBackground(key);
    }

    private long getImageCharacterIDbyKey(string key)
    {
        return Service<MasterSettingService>.Instance.SettingScreen.GetCharacter(key);
    }

    private void clearImageByID(long id)
    {
        AssetManager.Instance.ForceUnloadSprite(id);
    }

    /// <summary>
    /// Plays the item SHOW animation; once it completes, the item is hidden again after
    /// TimeHoldBannerItem seconds. With the defaults it hides 5 s after appearing and the next tick
    /// comes at 7 s. For a hero, the stat entry matching the item rarity supplies the names. If
    /// there is no such entry, the art is hidden and the labels stay empty with no stars lit.
    /// Equipment takes its name and rarity from the equip record.
    /// </summary>
    private void ShowBannerItem(GachaBannerItem item)
    {
        ItemAnim.Play(TriggerName.SHOW);
        ItemAnim.OnAnimationComplete = delegate(string state)
        {
            if (state == TriggerName.SHOW.ToString())
            {
                _timeBannerItem = Observable.Timer(System.TimeSpan.FromSeconds(TimeHoldBannerItem)).Subscribe(_ =>
                {
                    HideBannerItemAnimate();
                });
            }
            ItemAnim.OnAnimationComplete = null;
        };

        var hero = item.Hero;
        var equip = item.Equip;
        string name = string.Empty;
        string nickName = string.Empty;
        RarityType rarityType = RarityType.Zero;
        if (hero != null)
        {
            var heroStatBase = hero.HeroStats.FirstOrDefault(x => x.Rarity == item.Rarity);
            if (heroStatBase != null)
            {
                name = heroStatBase.Name;
                nickName = heroStatBase.NickName;
                rarityType = item.Rarity;
                // The holder stays hidden until the new default animation reports load complete,
                // so the old hero never flashes.
                if (heroAnimation != null)
                {
                    HeroAnimHolder.gameObject.SetActive(false);
                    heroAnimation.ExecuteOnUnloadAnimation();
                    heroAnimation.ExecuteOnLoadDefaultAnimation(hero);
                }

                TmpItemDescription.text = item.Description;
                // The previous art is unloaded before requesting new art. _artImageId is set only
                // after a successful load, so a failed load never leaves a stale id to unload.
                if (_artImageId != -1)
                {
                    clearImageByID(_artImageId);
                    ArtImage.gameObject.SetActive(false);
                }
                AssetLoaderManager.Instance.LoadSprite(hero.ImageArt, sprite =>
                {
                    if (sprite != null)
                    {
                        _artImageId = hero.ImageArt;
                        ArtImage.gameObject.SetActive(true);
                        ArtImage.sprite = sprite;
                        ArtImage.SetNativeSize();
                        var defaultSize = new Vector3(1f, 1f, 1f);
                        ArtImage.rectTransform.localScale = defaultSize;
                    }
                    else
                    {
                        _artImageId = -1;
                        ArtImage.gameObject.SetActive(false);
                    }
                }, false);

            }
            else
            {
                ArtImage.gameObject.SetActive(false);
            }

        }
        else if (equip != null)
        {
            name = equip.Name;
            nickName = string.Empty;
            rarityType = equip.Rarity;
            TmpItemDescription.text = item.Description;
            if (_artImageId != -1)
            {
                clearImageByID(_artImageId);
            }
            AssetLoaderManager.Instance.LoadSprite(equip.ImageArt, sprite =>
            {
                if (sprite != null)
                {
                    _artImageId = equip.ImageArt;
                    ArtImage.gameObject.SetActive(true);
                    ArtImage.sprite = sprite;
                    ArtImage.SetNativeSize();
                    ArtImage.rectTransform.localScale = Vector3.one;
                }
                else
                {
                    _artImageId = -1;
                    ArtImage.gameObject.SetActive(false);
                }
            }, false);
        }
        else
        {
            ArtImage.gameObject.SetActive(false);
        }

        LbName.SetText(name, "{0}");
        LbNickname.SetText(nickName, "{0}");
        for (int i = 0; i < Stars.Length; i++)
        {
            // Lights the first rarityType.ToInt() star objects and hides the rest; RarityType.Zero
            // lights none.
            Stars[i].SetActive(i < rarityType.ToInt());
        }
    }

    /// <summary>
    /// Triggered through the OnLoadComplete subscription made in InitHeroAnimation.
    /// </summary>
    private void OnHeroAnimationLoadComplete()
    {
        HeroAnimHolder.gameObject.SetActive(true);
    }

    /// <summary>
    /// Advances cyclically through the group's items. A null current item, the last item, or an
    /// item not in the list, such as one left over from another group, all move to the first item.
    /// With three items, index 2 wraps to index 0. An empty list yields null.
    /// </summary>
    private void NextBannerItem()
    {
        if (Gacha.CurrentGroup == null)
            return;

        var list = Gacha.CurrentGroup.Items;
        if (list == null)
            return;
        if (Gacha.CurrentBannerItem == null)
        {
            Gacha.CurrentBannerItem = list.FirstOrDefault();
        }
        else
        {
            var index = list.IndexOf(Gacha.CurrentBannerItem);
            if (index > -1)
            {
                if (index == list.Count - 1)
                {
                    Gacha.CurrentBannerItem = list.FirstOrDefault();
                }
                else
                {
                    Gacha.CurrentBannerItem = list[index + 1];
                }
            }
            else
            {
                Gacha.CurrentBannerItem = list.FirstOrDefault();
            }
        }

    }
}
