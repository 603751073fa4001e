/*
 * Lists heroes in a recycling vertical scroll and, when one is picked, shows a preview panel with
 * the chosen hero and a fixed reference hero at base scale 2.2. Icon clicks are forwarded to the
 * view model's click command, and ReviewHeroChanged builds the preview when ReviewHero changes.
 * After the main hero's animation load completes, one pooled button per skeleton animation is
 * created. Hiding the preview deactivates those buttons so they can be reused. The scale and skin
 * controls act only on the main hero view.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ReviewHeroesView : ReviewHeroesViewBase, IItemDelegate
{

    public LoopVerticalScrollRect scroll;
    public GameObject goHeroAnimPrefab;
    public Transform transHeroAnim;
    private ViewBase _heroViewBase;
    private ViewBase _heroViewRef;
    public GameObject cloneAnimControlButton;
    public GameObject heroSelectPanel;
    public GameObject heroPreviewPanel;
    public ToggleGroup ToggleGroup;
    public GameObject RefCharGo;
    public GameObject AnimListPanel;
    private bool initedLoadAnimButton = false;
    public TMPro.TextMeshProUGUI lb_scale;

    #region Action block

    public override void ReloadReviewHeroesExecuted(ReloadReviewHeroesCommand command)
    {
    }

    #endregion

    #region Override UI Container Methods - CreateView, VisibleChanged

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    /// <summary>
    /// Called on this instance of View instantiate
    /// </summary>
    public override void Bind()
    {
        base.Bind();

    }

    public void SwitchCharPanel(bool isOn)
    {
        RefCharGo.SetActive(isOn);
    }

    public void SwitchAnimPanel(bool isOn)
    {
        AnimListPanel.SetActive(isOn);
    }

    /// <summary>
    /// Index into the combined skin list used by ChangeSkin. It is reset to 0 for each new hero.
    /// </summary>
    int curSkin = 1;

    /// <summary>
    /// Pool of animation buttons, where an inactive button counts as free for reuse.
    /// </summary>
    private List<GameObject> lstPoolingAnimControlButton = new List<GameObject>();

    /// <summary>
    /// Displayed size relative to the base scale of 2.2, so 1 means a localScale of 2.2.
    /// </summary>
    float scale = 1f;

    /// <summary>
    /// The scroll calls back into this view through IItemDelegate, for example CreateViewModelDone.
    /// </summary>
    public void Awake()
    {
        scroll.Delegate = this;
    }

    /// <summary>
    /// Only items whose type is exactly HeroIconViewModel are wired, not subclasses. A click runs
    /// OnClickHeroReview with the clicked icon's view model.
    /// </summary>
    public void CreateViewModelDone(object data)
    {
        ViewModel data1 = (ViewModel)data;
        if (data1.GetType() == typeof(HeroIconViewModel))
        {
            HeroIconViewModel rs = (data1 as HeroIconViewModel);

            rs.OnClickHeroIcon.Subscribe(
                command=> {
                    ReviewHeroes.ExecuteOnClickHeroReview(command.Sender as HeroIconViewModel);
                }
            );
        }
    }

    public void ResetHeroSize()
    {
        HeroAnimationView heroView = _heroViewBase as HeroAnimationView;
        scale = 1;
        heroView.transform.localScale = new Vector3(2.2f, 2.2f, 1);
        lb_scale.text = string.Empty + scale.ToString("F2");
    }

    public float Round(float fl)
    {
        return Mathf.Round(fl);
    }

    public override void ReviewHeroChanged(HeroAnimationViewModel arg1)
    {
        base.ReviewHeroChanged(arg1);

        if (arg1 == null)
        {
            return;
        }

        // A view model without a hero hides only the main view, and the reference view keeps its
        // state.
        if (arg1.Hero == null)
        {
            if (_heroViewBase != null)
            {
                ViewBase.SetActive(_heroViewBase.gameObject, false);
            }

            return;
        }

        if (_heroViewBase == null)
        {
            _heroViewBase = ViewBase.InitView(this, goHeroAnimPrefab, arg1, Vector3.zero, new Vector3(2.2f, 2.2f, 1), transHeroAnim, true);
        }
        else
        {
            ViewBase.SetActive(_heroViewBase.gameObject.transform, true);
        }
        // The reference hero is built once, as a clone with a fixed UserHero, and is reused for
        // every later hero.
        if (_heroViewRef == null)
        {
            HeroAnimationViewModel vmRef = arg1.Clone(true);
            vmRef.Hero = new UserHero();
            vmRef.Hero.MasterId = 1;
            vmRef.Hero.Level = 1;
            vmRef.Hero.Rarity = RarityType.Three;
            _heroViewRef = ViewBase.InitView(this, goHeroAnimPrefab, vmRef, Vector3.zero, new Vector3(2.2f, 2.2f, 1), RefCharGo.transform, true);
            HeroAnimationView heroViewRef = _heroViewRef as HeroAnimationView;
            heroViewRef.ExecuteOnLoadAnimation(vmRef.Hero);
            heroViewRef.ExecuteOnInitHeroIcon();
        }
        else
        {
            ViewBase.SetActive(_heroViewRef.gameObject.transform, true);
        }

        HeroAnimationView heroView = _heroViewBase as HeroAnimationView;
        heroView.ExecuteOnLoadAnimation(arg1.Hero);
        heroView.ExecuteOnInitHeroIcon();

        heroPreviewPanel.SetActive(true);
        heroSelectPanel.SetActive(false);

        curSkin = 0;

        scale = 1;
        heroView.transform.localScale = new Vector3(2.2f, 2.2f, 1);
        lb_scale.text = string.Empty + scale.ToString("F2");

        // Subscribes once, to the OnLoadComplete of the ReviewHero present at that first call.
        if (!initedLoadAnimButton)
        {
            ReviewHeroes.ReviewHero.OnLoadComplete.Subscribe(cmd => OnLoadMainHeroComplete(ReviewHeroes, cmd.Sender as HeroAnimationViewModel));
            initedLoadAnimButton = true;
        }
    }

    /// <summary>
    /// Adds plus to the x and y of the main hero's scale and reports the result relative to 2.2.
    /// Example: x = 2.2 and plus = 0.22 give 2.42 / 2.2, shown as 1.10.
    /// </summary>
    public void ChangeSize(float plus)
    {
        HeroAnimationView heroView = _heroViewBase as HeroAnimationView;
        scale = (heroView.transform.localScale.x + plus) / 2.2f;
        lb_scale.text = string.Empty + scale.ToString("F2");
        heroView.transform.localScale += new Vector3(plus, plus, 0);
    }


    private void OnLoadMainHeroComplete(ReviewHeroesViewModel viewModel, HeroAnimationViewModel heroAnimation)
    {
        LoadAnimButton();
    }

    public void LoadAnimButton()
    {
        HeroAnimationView heroAnim = _heroViewBase as HeroAnimationView;

        // Creates one button per animation in the skeleton data. Buttons from an earlier call stay
        // active unless UnLoadAnimButton ran first.
        var animations = heroAnim.skeleton.skeleton.data.Animations.ToArray();
        for (int i = 0; i < animations.Length; i++)
        {
            GameObject g = CreateAnimButton();
            g.transform.SetParent(cloneAnimControlButton.transform.parent);
            g.transform.localScale = Vector3.one;
            g.SetActive(true);
            AnimControlButtonView viewLocal = g.GetComponent<AnimControlButtonView>();
            string animName = animations[i].Name;
            viewLocal.Setdata(animName);

            // animName is a fresh local on each iteration, so each button's handler plays its own
            // animation, looped.
            viewLocal.onClickAnimButton = delegate
            {
                heroAnim.skeleton.loop = true;
                heroAnim.skeleton.AnimationName = animName;
            };
        }
    }

    public void ChangeSkin(bool isRight)
    {
        HeroAnimationView heroAnim = _heroViewBase as HeroAnimationView;

        // Skins are indexed with the rarity skins first, then the unlockable skins. Example: 3
        // rarity and 2 unlockable skins give 5. Stepping right from 4 wraps to 0, and stepping
        // left from 0 wraps to 4, which maps to unlockable index 1.
        MasterHeroSkin[] skins = ReviewHeroes.ReviewHero.Hero.RaritySkinsAllWithOutUnlock.Values.ToArray();
        var unlockableSkins = ReviewHeroes.ReviewHero.Hero.MasterHero.MasterHeroSkins;
        int allSkin = skins.Length + unlockableSkins.Count;

        curSkin = curSkin + (isRight ? 1 : -1);
        if (curSkin < 0)
            curSkin = allSkin - 1;

        if (curSkin >= allSkin)
            curSkin = 0;

        if (curSkin >= skins.Length)
            ReviewHeroes.ReviewHero.ExecuteOnChangeSkin(unlockableSkins[curSkin - skins.Length].SkinName);
        else
            ReviewHeroes.ReviewHero.ExecuteOnChangeSkin(skins[curSkin].SkinName);
    }

    public void HidePreviewPanel()
    {
        UnLoadAnimButton();
        heroPreviewPanel.SetActive(false);
        heroSelectPanel.SetActive(true);

    }

    public void UnLoadAnimButton()
    {
        for (int i = 0; i < lstPoolingAnimControlButton.Count; i++)
        {
            lstPoolingAnimControlButton[i].SetActive(false);
        }
    }

    /// <summary>
    /// Returns the first inactive pooled button, or clones the template and adds it to the pool.
    /// The caller activates the button, which marks it as taken.
    /// </summary>
    GameObject CreateAnimButton()
    {
        GameObject g = null;
        for (int i = 0; i < lstPoolingAnimControlButton.Count; i++)
        {
            if (!lstPoolingAnimControlButton[i].activeSelf)
            {
                g = lstPoolingAnimControlButton[i];
                break;
            }
        }
        if (g == null)
        {
            g = GameObject.Instantiate(cloneAnimControlButton);
            lstPoolingAnimControlButton.Add(g);
        }
        return g;
    }

    /// <summary>
    /// Called on View visible state changed
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // Hiding the view closes the preview, returns to the selection panel and frees the
        // animation buttons.
        if (arg1)
        {
        }
        else
        {
            HidePreviewPanel();
        }
    }

    public override void OnLoadHeroesCompletedExecuted(OnLoadHeroesCompletedCommand command)
    {
        base.OnLoadHeroesCompletedExecuted(command);

        // Hands the loaded hero list to the scroll, which builds its items and reports them
        // through the delegate.
        scroll.SetList(ReviewHeroes.HeroList);
    }

    #endregion
}
