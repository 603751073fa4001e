/*
 * Runs a four-page formation carousel. Pages are indexed 0 to 3 by CurrentFormation, and only the
 * current page's heroes and images are shown lit and animated. When the view becomes visible, it
 * loads one background sprite into three images and requests the current deck. When it is hidden,
 * it cancels timers, clears the four hero collections and releases the sprite. A change of
 * CurrentFormation tweens the content and backgrounds, finds the matching UserFormation and sends
 * a selection command, while _EndMove keeps a second move from starting during a tween. Hero views
 * come from one prefab and are placed in a slot picked by the view model's per-formation add
 * counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using JetBrains.Annotations;
using TMPro;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class FormationSpineView : FormationSpineViewBase
{
    /// <summary>
    /// Container that is tweened sideways so the current formation page sits in view; Bgs moves in
    /// step with it.
    /// </summary>
    public GameObject FormationContent;
    public GameObject Bgs;
    public GameObject BtnNext;
    public GameObject BtnPre;
    public GameObject BtnUpGradeAttive;

    public Image Bg0;
    public Image Bg1;
    public Image Bg2;

    /// <summary>
    /// Images for each formation page; the current page's images are tinted white and the others
    /// grey.
    /// </summary>
    public List<Image> FormationBasics;
    public List<Image> FormationBalanceds;
    public List<Image> FormationOffensives;
    public List<Image> FormationDefensives;

    /// <summary>
    /// Slot parents for hero views, indexed by the view model's NumBasicAdd, NumBalancedAdd and
    /// similar counters when a hero is added.
    /// </summary>
    public List<Transform> FormationBasicTrans;
    public List<Transform> FormationBalancedTrans;
    public List<Transform> FormationOffensiveTrans;
    public List<Transform> FormationDefensiveTrans;

    public GameObject PrefabHeroAnimation;

    public TextMeshProUGUI _TxtTitle;
    public TextMeshProUGUI _TxtLevel;
    public TextMeshProUGUI _TxtFront;
    public TextMeshProUGUI _TxtBack;
    public TextMeshProUGUI _TxtPrice;

    /// <summary>
    /// Set once the heroes have loaded and cleared on hide; until then CurrentFormationChanged does
    /// not reapply tints.
    /// </summary>
    bool LoadCompleted;
    /// <summary>
    /// Set in AfterBind; before that, formation changes are ignored and becoming visible does not
    /// request the deck.
    /// </summary>
    bool _isInited;
    /// <summary>
    /// True while no carousel tween is running; it is cleared when a move starts and set again in
    /// OnCompleteMove.
    /// </summary>
    bool _EndMove = true;
    /// <summary>
    /// Milliseconds to wait after tinting before heroes are paused or resumed.
    /// </summary>
    int timeDelay = 100;

    /// <summary>
    /// The sprite Bg0 holds at Awake, put back on all three images when the view is hidden.
    /// </summary>
    private Sprite _bgGachaSprite;
    /// <summary>
    /// Id and reference returned by the asset load, passed back together to UnloadSprite on hide.
    /// </summary>
    private long _backgroundId;
    private long _backgroundRefId;
    
    /// <summary>
    /// The argument only acts as a trigger: an empty value skips the update, and all shown text is
    /// read from the view model.
    /// </summary>
    public override void DescriptionChanged(string arg1)
    {
        if (String.IsNullOrEmpty(arg1)) return;
        _TxtTitle.text = FormationSpine.Name;
        _TxtLevel.text = String.Format(Localize.Get("FormationView_FormatDesc_Level"), FormationSpine.Level);
        _TxtFront.text = String.Format(Localize.Get("FormationView_FormatDesc_Front"), FormationSpine.NumFront, FormationSpine.ValueFront);
        _TxtBack.text = String.Format(Localize.Get("FormationView_FormatDesc_Back"), FormationSpine.NumBack, FormationSpine.ValueBack);
    }

    /// <summary>
    /// At max level the price reads MAX and BtnUpGradeAttive is shown; below max the button is
    /// hidden and the numeric price is shown.
    /// </summary>
    public override void PriceChanged(Int32 arg1)
    {
        if (FormationSpine.MaxLevel)
        {
            Utilities.SetText(_TxtPrice, "MAX");
            SetActive(BtnUpGradeAttive, true);
        }
        else
        {
            SetActive(BtnUpGradeAttive, false);
            Utilities.SetText(_TxtPrice, arg1);
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    /// <summary>
    /// Enabled images get white, disabled ones an opaque 40% grey, so the current page stands out.
    /// </summary>
    void SetEnableListFormation(List<Image> listFormation, bool enable = true)
    {
        foreach (var item in listFormation)
        {
            item.color = enable ? Color.white : new Color(0.4f, 0.4f, 0.4f);
        }
    }

    /// <summary>
    /// Tints each hero through its view model command, using the same white or 40% grey as the
    /// formation images.
    /// </summary>
    void SetEnableListHero([NotNull] uFrame.MVVM.ViewModels.ModelCollection<HeroAnimationViewModel> listHeroAnim, bool enable)
    {
        if (listHeroAnim == null) throw new ArgumentNullException("listHeroAnim");
        foreach (var hero in listHeroAnim)
        {
            hero.ExecuteOnTintColor(enable ? Color.white : new Color(0.4f, 0.4f, 0.4f, 1));
        }
    }

    /// <summary>
    /// The pause flag is the negation of enable, so the default of true resumes every hero in the
    /// list.
    /// </summary>
    void SetPauseListHero([NotNull] uFrame.MVVM.ViewModels.ModelCollection<HeroAnimationViewModel> listHeroAnim, bool enable = true)
    {
        if (listHeroAnim == null) throw new ArgumentNullException("listHeroAnim");
        foreach (var hero in listHeroAnim)
        {
            hero.ExecuteOnPauseAnimation(!enable);
        }
    }

    /// <summary>
    /// Tints are applied once the heroes exist; LoadCompleted then lets later formation changes
    /// refresh them.
    /// </summary>
    public override void LoadHerosCompleteExecuted(LoadHerosCompleteCommand command)
    {
        base.LoadHerosCompleteExecuted(command);
        SetEnableAllListHero();
        LoadCompleted = true;
    }

    /// <summary>
    /// On hide, LoadCompleted is cleared before heroes are removed, so a formation change during
    /// teardown does not retint removed heroes. On show, the deck is requested here only after the
    /// first bind, because AfterBind requests it the first time.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (!arg1)
        {
            LoadCompleted = false;
            OnRemoveHeros();
            ClearAllImageInView();
        }
        else
        {
            StartCoroutine(GenerateBg());

            uFrameKernel.Instance.Publish(new CloseLoadingPopupCommand());

            if (_isInited)
            {
                ExecuteLoadCurrentDeck();
            }
        }
    }

    /// <summary>
    /// _isInited must be set before the deck request so later visibility changes know binding has
    /// happened.
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();
        _isInited = true;
        ExecuteLoadCurrentDeck();
    }

    /// <summary>
    /// For example, with CurrentFormation 2 the offensive heroes and images go white and the other
    /// three sets grey. After the delay, only the offensive heroes keep animating.
    /// </summary>
    void SetEnableAllListHero()
    {
        SetEnableListHero(FormationSpine.HerosBasic, FormationSpine.CurrentFormation == 0);
        SetEnableListHero(FormationSpine.HerosBalanced, FormationSpine.CurrentFormation == 1);
        SetEnableListHero(FormationSpine.HerosOffensive, FormationSpine.CurrentFormation == 2);
        SetEnableListHero(FormationSpine.HerosDefensive, FormationSpine.CurrentFormation == 3);

        SetEnableListFormation(FormationBasics, FormationSpine.CurrentFormation == 0);
        SetEnableListFormation(FormationBalanceds, FormationSpine.CurrentFormation == 1);
        SetEnableListFormation(FormationOffensives, FormationSpine.CurrentFormation == 2);
        SetEnableListFormation(FormationDefensives, FormationSpine.CurrentFormation == 3);

        // The pause step runs on a 100 ms timer; its subscription is kept in DisposablePause so
        // OnRemoveHeros can cancel it before it fires.
        FormationSpine.DisposablePause = Observable.Timer(TimeSpan.FromMilliseconds(timeDelay)).Subscribe(_ =>
        {
            SetPauseListHero(FormationSpine.HerosBasic, FormationSpine.CurrentFormation == 0);
            SetPauseListHero(FormationSpine.HerosBalanced, FormationSpine.CurrentFormation == 1);
            SetPauseListHero(FormationSpine.HerosOffensive, FormationSpine.CurrentFormation == 2);
            SetPauseListHero(FormationSpine.HerosDefensive, FormationSpine.CurrentFormation == 3);
        });
    }

    /// <summary>
    /// Cancels the pending pause timer and the Disposable subscription, returns the images to
    /// white, resumes every hero, and then empties the four hero collections.
    /// </summary>
    void OnRemoveHeros()
    {
        if (FormationSpine.DisposablePause != null)
        {
            FormationSpine.DisposablePause.Dispose();
            FormationSpine.DisposablePause = null;
        }

        SetEnableListFormation(FormationBasics, true);
        SetEnableListFormation(FormationBalanceds, true);
        SetEnableListFormation(FormationOffensives, true);
        SetEnableListFormation(FormationDefensives, true);

        if (FormationSpine.Disposable != null)
        {
            FormationSpine.Disposable.Dispose();
            FormationSpine.Disposable = null;
        }

        SetPauseListHero(FormationSpine.HerosBasic);
        SetPauseListHero(FormationSpine.HerosBalanced);
        SetPauseListHero(FormationSpine.HerosOffensive);
        SetPauseListHero(FormationSpine.HerosDefensive);

        // Removal runs from the last index down to 0, so each RemoveAt hits a valid index as the
        // count shrinks.
        for (int i = FormationSpine.HerosBasic.Count - 1; i >= 0; i--)
        {
            FormationSpine.HerosBasic.RemoveAt(i);
        }

        for (int i = FormationSpine.HerosBalanced.Count - 1; i >= 0; i--)
        {
            FormationSpine.HerosBalanced.RemoveAt(i);
        }

        for (int i = FormationSpine.HerosOffensive.Count - 1; i >= 0; i--)
        {
            FormationSpine.HerosOffensive.RemoveAt(i);
        }

        for (int i = FormationSpine.HerosDefensive.Count - 1; i >= 0; i--)
        {
            FormationSpine.HerosDefensive.RemoveAt(i);
        }
    }

    /// <summary>
    /// Before binding, nothing happens. At index 0 BtnPre is hidden and at 3 BtnNext is hidden;
    /// OnCompleteMove settles both again when the tween ends.
    /// </summary>
    public override void CurrentFormationChanged(Int32 arg1)
    {
        base.CurrentFormationChanged(arg1);
        
        if(!_isInited)
            return;
        
        if (FormationSpine.CurrentFormation == 0) SetActive(BtnPre, false);
        if (FormationSpine.CurrentFormation == 3) SetActive(BtnNext, false);

        if (_EndMove)
        {
            _EndMove = false;
            
            // Each page is 620 units wide with a 270 offset; for example, index 2 moves content to
            // 270 - 1240 = -970 and backgrounds to -1240 over 0.5 seconds.
            FormationContent.transform.DOLocalMoveX(270 - 620 * FormationSpine.CurrentFormation, 0.5f).OnComplete(OnCompleteMove);
            Bgs.transform.DOLocalMoveX(-620 * FormationSpine.CurrentFormation, 0.5f);
            
            // Picks the user's formation whose master type, cast to int, equals the new index;
            // FirstOrDefault leaves null if none matches.
            FormationSpine.UserFormation = DataService<long, UserData>.Instance.GetAll<UserFormation>()
                .FirstOrDefault(x => (int) x.MasterFormation.Type == arg1);
            
            ExecuteSelectFormation();
        }

        // Tints follow the new index even when a tween is already running and no move or selection
        // was started.
        if (LoadCompleted)
            SetEnableAllListHero();
    }

    /// <summary>
    /// Shows both buttons, then hides whichever one sits at an edge, and allows the next move.
    /// </summary>
    void OnCompleteMove()
    {
        SetActive(BtnPre, true);
        SetActive(BtnNext, true);

        if (FormationSpine.CurrentFormation == 0) SetActive(BtnPre, false);
        if (FormationSpine.CurrentFormation == 3) SetActive(BtnNext, false);
        _EndMove = true;
    }

    /// <summary>
    /// Both buttons stay hidden until the move finishes; the upper bound of 3 is kept by hiding
    /// BtnNext at that index.
    /// </summary>
    public override void NextFormationExecuted(NextFormationCommand command)
    {
        base.NextFormationExecuted(command);
        FormationSpine.CurrentFormation += 1;
        SetActive(BtnPre, false);
        SetActive(BtnNext, false);
    }

    /// <summary>
    /// The lower bound of 0 is kept by hiding BtnPre at index 0.
    /// </summary>
    public override void PreFormationExecuted(PreFormationCommand command)
    {
        base.PreFormationExecuted(command);
        FormationSpine.CurrentFormation -= 1;
        SetActive(BtnPre, false);
        SetActive(BtnNext, false);
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Releases the loaded background with its id and reference pair, then restores the sprite
    /// cached in Awake.
    /// </summary>
    void ClearAllImageInView()
    {
        AssetManager.Instance.UnloadSprite(_backgroundId, _backgroundRefId);
        
        Bg0.sprite = _bgGachaSprite;
        Bg1.sprite = _bgGachaSprite;
        Bg2.sprite = _bgGachaSprite;
    }
    
    /// <summary>
    /// Loads only when all three images are assigned; the callback puts the same sprite on all of
    /// them. The coroutine then yields for one frame.
    /// </summary>
    IEnumerator GenerateBg()
    {
        if (Bg0 != null && Bg1 != null && Bg2 != null)
        {
            // The background id comes from the screen settings under the key "Formation".
            _backgroundId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground("Formation");
            _backgroundRefId = AssetManager.Instance.LoadSpriteWithReference(_backgroundId, sprite=>
            {
                Bg0.sprite = sprite;
                Bg1.sprite = sprite;
                Bg2.sprite = sprite;
            });
        }
        yield return null;
    }

    /// <summary>
    /// Caches Bg0's starting sprite before any load replaces it, so ClearAllImageInView can restore
    /// it.
    /// </summary>
    void Awake()
    {
        _bgGachaSprite = Bg0.sprite;
    }

    #region GenerateFromViews
    
    /// <summary>
    /// Every formation builds its hero views from the same PrefabHeroAnimation.
    /// </summary>
    public override uFrame.MVVM.Views.ViewBase HerosBasicCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(PrefabHeroAnimation, viewModel);
    }
   
    /// <summary>
    /// Parents the view to the slot at NumBasicAdd, which must be below FormationBasicTrans.Count,
    /// and resets scale and position so it fills that slot. The other three Added methods follow
    /// the same pattern.
    /// </summary>
    public override void HerosBasicAdded(uFrame.MVVM.Views.ViewBase view)
    {
        var transformLocal = view.transform;
        transformLocal.SetParent(FormationBasicTrans[FormationSpine.NumBasicAdd]);
        transformLocal.localScale = Vector3.one;
        transformLocal.localPosition = Vector3.zero;
    }

    public override uFrame.MVVM.Views.ViewBase HerosBalancedCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(PrefabHeroAnimation, viewModel);
    }
   
    public override void HerosBalancedAdded(uFrame.MVVM.Views.ViewBase view)
    {
        var transformLocal = view.transform;
        transformLocal.SetParent(FormationBalancedTrans[FormationSpine.NumBalancedAdd]);
        transformLocal.localScale = Vector3.one;
        transformLocal.localPosition = Vector3.zero;
    }

    public override uFrame.MVVM.Views.ViewBase HerosOffensiveCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(PrefabHeroAnimation, viewModel);
    }
   
    public override void HerosOffensiveAdded(uFrame.MVVM.Views.ViewBase view)
    {
        var transformLocal = view.transform;
        transformLocal.SetParent(FormationOffensiveTrans[FormationSpine.NumOffensiveAdd]);
        transformLocal.localScale = Vector3.one;
        transformLocal.localPosition = Vector3.zero;
    }

    public override uFrame.MVVM.Views.ViewBase HerosDefensiveCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(PrefabHeroAnimation, viewModel);
    }
   
    public override void HerosDefensiveAdded(uFrame.MVVM.Views.ViewBase view)
    {
        var transformLocal = view.transform;
        transformLocal.SetParent(FormationDefensiveTrans[FormationSpine.NumDefensiveAdd]);
        transformLocal.localScale = Vector3.one;
        transformLocal.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Destroys the hero's GameObject; the other three Removed methods do the same.
    /// </summary>
    public override void HerosBasicRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override void HerosBalancedRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override void HerosOffensiveRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override void HerosDefensiveRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        Destroy(view.gameObject);
    }

    #endregion
}
