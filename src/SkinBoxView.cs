/*
 * Drives a hero skin box screen with two tabs, a normal hero list and a for-sale list, chosen by
 * two toggles. On show, AfterShow pushes the tab state into the hero box model and loads the list
 * the active tab needs. ChangeTabAction repeats this on each toggle change but loads each list
 * only once per visible period, tracked by initHeroNormal and initHeroCustom. VisibleChanged plays
 * the show or idle animation, initialises the box model, its title and the character picture. On
 * hide it resets both load flags, tears down the hero animation view and releases the loaded
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TMPro;
using System.Collections.Generic;

public class SkinBoxView : SkinBoxViewBase
{
    public Animator AnimManager;
    public Toggle toggleSkinNormal, toggleSkinForSale;
    public Image ImgCharacterScreen;

    /// <summary>
    /// Keys for the screen setting lookup in LoadCharacterScreen: the shop key when the for-sale
    /// tab is on, the box key otherwise.
    /// </summary>
    private const string SKIN_BOX = "SkinBoxCharacter";
    private const string SKIN_SHOP = "SkinShopCharacter";

    public GameObject GoHeroAnimPrefab;
    public Transform transHeroAnim;
    private ViewBase _heroViewBase;

    public TextMeshProUGUI
    lb_HPPlus,
    lb_DEFPlus,
    lb_ATKPlus,
    lb_SPDPlus;
    public TextMeshProUGUI lb_NickName;
    public TextMeshProUGUI lb_price1;
    public TextMeshProUGUI lb_price2;
    public CurrencyViewer currency1;
    public TextMeshProUGUI currency2;

    /// <summary>
    /// Set once the matching hero list has been loaded since the view became visible, so switching
    /// tabs does not reload it; both flags are cleared on hide.
    /// </summary>
    private bool initHeroNormal = false;
    private bool initHeroCustom = false;
    /// <summary>
    /// Bookkeeping for the character picture, filled by Utilities.LoadImg and handed back to
    /// Utilities.ClearSprite on hide.
    /// </summary>
    private long _lastIdChar;
    private long _lastRefIdChar;

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind ()
    {
        base.Bind ();
    }

    public override void AfterShow()
    {
        base.AfterShow ();

        // While the RankUp tutorial runs nothing is loaded here; ChangeTabAction is where the
        // tutorial hero list is built.
        if (SkinBox.HeroBox != null && !Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp)) {
            // All four flags follow the for-sale toggle: when it is on, the box uses the custom
            // list, shows avatars and hides the sort group.
            SkinBox.HeroBox.IsUseCustomList = toggleSkinForSale.isOn;
            SkinBox.HeroBox.isAvatar = toggleSkinForSale.isOn;
            SkinBox.HeroBox.IsShowSortGroup = !toggleSkinForSale.isOn;
            SkinBox.IsInTabShop = toggleSkinForSale.isOn;
            // Only the active tab's list is loaded, and its flag is set so ChangeTabAction will
            // not load it again.
            if (toggleSkinNormal.isOn) {
                SkinBox.HeroBox.ExecuteOnLoadHero();
                initHeroNormal = true;
            } else {
                SkinBox.HeroBox.ExecuteOnLoadHeroFromList();
                initHeroCustom = true;
            }
        }

        AudioManagerExtension.PlayRandomSystemVoice(AudioManager.Instance, GameDefine.SystemVoiceDressingRoom);
    }

    /// <summary>
    /// Unloads the animation before the view object is destroyed; the cast expects the stored view
    /// to be a HeroAnimationView. Does nothing when the reference is null.
    /// </summary>
    private void DestroyHeroAnimtion(ref ViewBase viewBase)
    {
        if (viewBase != null) {
            HeroAnimationView HeroAnimation = (HeroAnimationView)viewBase;
            HeroAnimation.ExecuteOnUnloadAnimation();
            DestroyViewBase(ref viewBase);
        }
    }

    /// <summary>
    /// The isOn argument is not used; the toggles' own states are read, so the same handler serves
    /// whichever toggle fired.
    /// </summary>
    public void ChangeTabAction(bool isOn)
    {
        if (SkinBox.HeroBox == null) {
            return;
        }
        SkinBox.HeroBox.IsUseCustomList = toggleSkinForSale.isOn;
        SkinBox.HeroBox.isAvatar = toggleSkinForSale.isOn;
        LoadCharacterScreen(toggleSkinForSale.isOn);
        SkinBox.IsInTabShop = toggleSkinForSale.isOn;
        if (toggleSkinNormal.isOn) {
            // In the RankUp tutorial the normal tab gets a fresh two-hero list built from the
            // tutorial setting. The sort filter is reset before filling and re-initialised after,
            // then the tutorial is notified of the tab click. Unlike the normal path, this
            // rebuilds on every call.
            if (Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp)) {
                var heroList = SkinBox.HeroBox.CustomHeroList = new List<UserHero>();
                SkinBox.HeroBox.SortFilter.ResetSortFilter();
                var tutorialSetting = Service<TutorialService>.Instance.GetSetting ();
                heroList.Add(Service<TutorialService>.Instance.CreateHeroRankUp(tutorialSetting.RankUpHero1, 1, RarityType.Five));
                heroList.Add(Service<TutorialService>.Instance.CreateHeroRankUp(tutorialSetting.RankUpHero2, 2));
                SkinBox.HeroBox.SortFilter.OnInit();
                SkinBox.HeroBox.ExecuteOnLoadHeroFromList();
                EventNotifier<TutorialEvent>.Instance.Notify("ClickSkinTab");
            } else {
                if (!initHeroNormal) {
                    SkinBox.HeroBox.ExecuteOnLoadHero();
                    initHeroNormal = true;
                }
                // IsListEmpty is recomputed on each switch from the list the tab now shows, even
                // when no load happens.
                SkinBox.HeroBox.IsListEmpty = SkinBox.HeroBox.HeroList.Count == 0;
            }
        } else {
            if (!initHeroCustom) {
                SkinBox.HeroBox.ExecuteOnLoadHeroFromList();
                initHeroCustom = true;
            }
            SkinBox.HeroBox.IsListEmpty = SkinBox.HeroBox.HeroCustomList.Count == 0;
        }
        // Runs after the list flags and the load, so the box switches to a list that is already
        // filled.
        SkinBox.HeroBox.ExecuteChangeTabList();
        SkinBox.HeroBox.IsShowSortGroup = !toggleSkinForSale.isOn;
    }

    public override void VisibleChanged (bool arg1)
    {
        base.VisibleChanged (arg1);
        if (AnimManager != null) {
            AnimManager.Play (arg1 ? "SHOW" : "IDLE");
        }
        if (arg1) {
            SkinBox.ExecuteOnInitBoxModel ();
            SkinBox.ExecuteChangeBoxDescription (Localize.Get ("HeroBox_Title"));
            LoadCharacterScreen (toggleSkinForSale.isOn);
        } else {
            // Clearing the flags makes the next show or tab switch load the lists again.
            initHeroNormal = false;
            initHeroCustom = false;
            DestroyHeroAnimtion(ref this._heroViewBase);
            Utilities.ClearSprite(ref _lastIdChar, _lastRefIdChar);
        }
    }

    // Load character screen
    private void LoadCharacterScreen(bool isShopTab)
    {
        // No picture is loaded when the screen setting is missing; GetCharacter maps SKIN_SHOP or
        // SKIN_BOX to the id passed to LoadImg.
        if (Service<MasterSettingService>.Instance.SettingScreen != null) {
            var id = Service<MasterSettingService>.Instance.SettingScreen.GetCharacter(isShopTab ? SKIN_SHOP : SKIN_BOX);
            Utilities.LoadImg(ImgCharacterScreen, id, ref _lastIdChar, ref _lastRefIdChar, true);
        }
    }
}
