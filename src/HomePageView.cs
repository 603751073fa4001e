/*
 * Drives the home page. It places hero animation views in a fixed arc as they join the hero list,
 * and shows or hides a special guerrilla hero depending on whether GuerrillaShopService is
 * available. While the page is visible, a one-second interval polls that availability and hides
 * the hero once the shop ends. ShowGuerrillaHero builds the hero view, its pointer canvas and the
 * click handler the first time it is called, and each show or hide plays the cloud effect before
 * swapping the hero. The button handlers open other screens only after a maintenance check for
 * their feature.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UniRx;
using DG.Tweening;

public class HomePageView : HomePageViewBase
{
    public AspectGameObject AspectGameObject;
    public GameObject HeroAnimPrefab;
    public GameObject HomeContent;

    public GameObject SignBar1;
    public GameObject SignBarText1;
    public GameObject GuerrillaHeroParent;
    public GameObject CloudEffect;
    
    /// <summary>
    /// A repeating one-second runner started when the page becomes visible and stopped on hide and
    /// on destroy.
    /// </summary>
    private Runner _checkInterval;
    private HeroAnimationViewModel _guerrillaHero;
    private HeroHomePageView _guerrillaHeroView;
    /// <summary>
    /// Tracks whether the guerrilla hero is shown, so Show and Hide each act once per transition.
    /// </summary>
    private bool _isShowGuerrillaHero;
    private GuerrillaHeroCanvas _guerrillaHeroCanvas;
    
    
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The interval is stopped first, so its callback cannot reach this view after destruction.
        _checkInterval.StopWithoutNull();
        if (HomePage != null)
        {
            if (HomePage.Disposable != null)
            {
                HomePage.Disposable.Dispose();
                HomePage.Disposable = null;
            }

            if (HomePage.HeroList != null)
            {
                HomePage.HeroList.Clear();
            }
            // ViewDestroy is set true here and back to false in AfterBind, so the view model can
            // tell whether its view is alive.
            HomePage.ViewDestroy = true;
        }

        GameUtil.DestroyObj(HomeContent);
        HomeContent = null;
    }

    public override void AfterBind()
    {
        base.AfterBind();
        if(HomePage != null)
        {
            HomePage.ViewDestroy = false;
        }
    }

    private void OpenGuerrillaShop()
    {
        if (Service<GuerrillaShopService>.Instance.IsAvailable())
            uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(GuerrillaShopViewModel) });
        else
            RequestHelper.ShowMessage(Localize.Get("GUERRILLA_END_TIME_TITLE"), Localize.Get("GUERRILLA_END_TIME_MSG"), null);
    }
    
    public override ViewBase HeroListCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(HeroAnimPrefab, viewModel);
    }

    public override void HeroListAdded(ViewBase view)
    {
        base.HeroListAdded(view);
        var trans = view.transform;

        // NumberHeroAdded is the hero's slot number, and it is incremented after placement. Slots
        // 3 and 4 reuse the heights of slots 1 and 0, so the row forms a symmetric arc. Slot 0
        // goes to (-280,-200), 1 to (-140,-135), 2 to (0,-70), 3 to (140,-135) and 4 to
        // (280,-200).
        var index = HomePage.NumberHeroAdded;

        int realIndex = index;
        if (index == 3)
        {
            realIndex = 1;
        }
        else if (index == 4)
        {
            realIndex = 0;
        }

        // z is y divided by 200, so lower heroes get a more negative z. Slot 0 gets z = -200/200 =
        // -1, and slot 2 gets -70/200 = -0.35.
        float zPos = (-200 + realIndex * 65) / 200f;
        trans.localPosition = new Vector3(-280 + index * 140, -200 + realIndex * 65, zPos);
        HomePage.NumberHeroAdded++;
    }

    public override void HeroListRemoved(ViewBase view)
    {
        base.HeroListRemoved(view);
        Destroy(view.gameObject);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
        // Any running interval is stopped before branching, so showing twice never leaves two
        // runners.
        _checkInterval.StopWithoutNull();
        if (arg1)
        {
            if (HomePage.HeroList != null)
            {
                int count = HomePage.HeroList.Count;
                for (int i = 0; i < count; i++)
                {
                    // All list heroes are first set invisible, and OnLoadHero runs only if the
                    // heroes have already finished loading.
                    HomePage.HeroList[i].Visible = false;
                }
            }
            
            if(HomePage.HeroLoadDone) ExecuteOnLoadHero();
            
            _checkInterval = Runner.UpdateInterval(1f, CheckGuerrillaInterval);
            // The check runs once right away, so a shop that has already ended hides the hero
            // without waiting one second.
            CheckGuerrillaInterval();

            if (_guerrillaHero != null && Service<GuerrillaShopService>.Instance.IsAvailable())
                _guerrillaHero.Visible = true;
        }
        else
        {
            // Hiding works on HeroListDone, not on HeroList, which the show branch uses.
            int count = HomePage.HeroListDone.Count;
            for (int i = 0; i < count; i++)
            {
                HomePage.HeroListDone[i].Visible = false;
            }

            if (_guerrillaHero != null)
                _guerrillaHero.Visible = false;
        }
    }

    private void CheckGuerrillaInterval()
    {
        
        // This check only hides the hero; showing comes through the public ShowGuerrillaHero.
        if (!Service<GuerrillaShopService>.Instance.IsAvailable())
        {
            HideGuerrillaHero();
        }
    }

    public void ShowGuerrillaHero()
    {
        if (MonoReference<GuerrillaHeroCanvas>.Instance != null)
        {
            // The hero text is refreshed on every call, before the guard, even when the hero is
            // already showing.
            MonoReference<GuerrillaHeroCanvas>.Instance.SetHeroText(Service<GuerrillaShopService>.Instance.GetHeroText());
        } 
        
        if (_isShowGuerrillaHero) return;
        _isShowGuerrillaHero = true;
        if (_guerrillaHero == null)
        {
            _guerrillaHero = MVVMKernelExtensions.CreateViewModel<HeroAnimationViewModel>();
            var view =InstantiateView(HeroAnimPrefab, _guerrillaHero) as HeroHomePageView;
            _guerrillaHeroView = view;
            if (view != null)
            {
                view.transform.SetParent(GuerrillaHeroParent.transform);
                view.transform.localPosition = new Vector3(0, -130);
                view.transform.localScale = Vector3.one;
                // The view starts inactive and is switched on after the delayed cloud effect
                // below. Clicking it opens the guerrilla shop, or shows an end-time message if the
                // shop has ended.
                view.gameObject.SetActive(false); 
                view.OnClickHeroAction = OpenGuerrillaShop;
                view.ClickRegion.sortingOrder = 5;
                
                // The pointer canvas is cloned under the same parent, aimed at the hero's
                // RectTransform and hidden at first.
                var go = UIUtil.Clone("Prefabs/GuerrillaHeroCanvas", GuerrillaHeroParent);
                _guerrillaHeroCanvas = go.GetComponent<GuerrillaHeroCanvas>();
                _guerrillaHeroCanvas.Target = view.GetComponent<RectTransform>();
                _guerrillaHeroCanvas.Hide();
            }
        }
        
        if (_guerrillaHero != null && _guerrillaHeroView != null)
        {
            ShowCloudEffect();
            _guerrillaHeroCanvas.ShowPointer(false);
            // The 0.5 s delay lets the cloud cover the hero's appearance. The master animation
            // loads only for a hero whose ResourceId is positive.
            Runner.Delay(0.5f, () =>
            {
                _guerrillaHeroView.gameObject.SetActive(true);
                var hero = Service<GuerrillaShopService>.Instance.GetGuerrillaHero();
                if (hero != null && hero.ResourceId > 0)
                {
                    _guerrillaHero.ExecuteOnLoadMasterAnimation(hero);
                }
            });
        }
        Service<TutorialService>.Instance.ExecuteIfNotFinished(TutorialDefine.Guerrilla);
    }
    private void HideGuerrillaHero()
    {
        if (!_isShowGuerrillaHero) return;
        _isShowGuerrillaHero = false;
    
        if (_guerrillaHero != null && _guerrillaHeroView != null)
        {
            ShowCloudEffect();
            // The shorter 0.1 s delay unloads the animation and deactivates the hero under the
            // cloud.
            Runner.Delay(0.1f, () =>
            {
                _guerrillaHero.ExecuteOnUnloadAnimation();
                _guerrillaHeroView.gameObject.SetActive(false);
            });
        }
        
        // A guerrilla tutorial still running is stopped, since its hero is going away.
        if (Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Guerrilla))
        {
            Service<TutorialService>.Instance.StopCurrentTutorial();
        }
    }

    public void ShowCloudEffect()
    {
        // Expects _guerrillaHeroView to be set. The cloud sits 65 units above the hero and turns
        // off after 1.5 s, with a null check in case the object is gone by then.
        CloudEffect.transform.localPosition = _guerrillaHeroView.transform.localPosition + new Vector3(0, 65);
        CloudEffect.SetActive(true);
        Runner.Delay(1.5f, () =>
        {
            if (CloudEffect != null)
                CloudEffect.SetActive(false);
        });
    }
    
    protected override void Start()
    {
        base.Start();
        if (AspectGameObject != null)
        {
            // After the aspect ratio is applied, the position is reset to the parent's origin.
            AspectGameObject.OnChangeRatio();
            transform.localPosition = Vector3.zero;
        }
    }

    public void OnClickSummonShop()
    {
        // Each click handler passes its feature flag to the maintenance service, and the screen
        // opens only from the callback.
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.GACHA, () =>
        {
            Publish(new OpenScreenCommand() {ContentType = typeof(GachaViewModel)});
        });
    }

    public void OnClickShop()
    {
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.SHOP, () =>
        {
            Publish(new OpenScreenCommand() {ContentType = typeof(ShopMenuViewModel)});
        });
    }

    public void OnClickSkinBox()
    {
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.DRESSING_ROOM, () =>
        {
            Publish(new OpenScreenCommand()
            {
                ContentType = typeof(SkinBoxViewModel),
                OnCreatedViewModel = (vm) =>
                {
                    var model = vm as SkinRoomViewModel;
                },
                AfterShow = (vm) =>
                {
                    // After the screen shows, an unfinished rank-up tutorial plays its opening
                    // story first and then starts the tutorial.
                    if (!Service<TutorialService>.Instance.IsFinish(TutorialDefine.RankUp))
                    {
                        Service<TutorialService>.Instance.ShowStory("BeginDressingRoomStory", () =>
                        {
                            Service<TutorialService>.Instance.RankUpTutorial(true);
                        });
                    }
                }
            });
        });
    }

    public void OnClickMailBox()
    {
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.MAIL_BOX, () =>
        {
            Publish(new OpenScreenCommand() {ContentType = typeof(MailBoxViewModel)});
        });
    }
    
    public void OnClickEquip()
    {
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.EQUIP, () =>
        {
            this.Publish(new OpenScreenCommand() {ContentType = typeof(EquipmentMenuViewModel)});
        });
    }
    
    public void OnClickAdventure()
    {
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.ADVENTURE, () =>
        {
            uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(AdventureMenuViewModel) });
        });
    }

    public void OnClickDocumentary()
    {
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.ADVENTURE_DOCUMENTARY, () =>
        {
            Publish(new OpenScreenCommand() {ContentType = typeof(StoryMenuViewModel)});
        });
       
    }
}
