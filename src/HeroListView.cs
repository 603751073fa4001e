/*
 * Drives the hero list screen. It switches between the hero and material tabs, shows an animated
 * model of the selected main hero in a panel with stats, and lets the player cycle through skins.
 * Visibility changes start the flow: showing the list initialises the box model and hides the info
 * panel. Each main-hero change then creates the animation view or reuses it, and refreshes the
 * panel with a fade-and-slide tween. Hiding the list unloads that animation view. `Awake` must run
 * before any fade, because `OnFadePanel` reads the `CanvasGroup` and the resting position cached
 * there.
 */
using DG.Tweening;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public partial class HeroListView : HeroListViewBase
{
	public TMPro.TextMeshProUGUI txtTotalOnMax;
	public UnityEngine.GameObject goHeroAnimPrefab;
	public UnityEngine.GameObject goSkillPrefab;
	public UnityEngine.Transform transHeroAnim;
	public UnityEngine.GameObject btnLock;
	public UnityEngine.GameObject btnUnlock;
	[UnityEngine.Header("")]
	[UnityEngine.TooltipAttribute("Component to handle switch between 2 tabs")]
	public ComboTab mainComboTab;
	public UnityEngine.GameObject goMainInfo;
	public TMPro.TextMeshProUGUI txtLevel;
	public TMPro.TextMeshProUGUI txtName;
	public TMPro.TextMeshProUGUI txtCurrentSkin;
	public TMPro.TextMeshProUGUI txtHeroType;
	public UnityEngine.UI.Text txtAttack;
	public UnityEngine.UI.Text txtDefence;
	public UnityEngine.UI.Text txtSpeed;
	public UnityEngine.UI.Text txtHP;
	[UnityEngine.TooltipAttribute("list of Sprite known as type of hero")]
	public UnityEngine.UI.Image imgHeroType;
	/// <summary>
	/// Sprites are looked up by fixed position in `GetSpriteTypeHero`, so the inspector order must
	/// follow the `HeroType` cases there.
	/// </summary>
	public System.Collections.Generic.List<UnityEngine.Sprite> heroTypeList = new System.Collections.Generic.List<UnityEngine.Sprite>(5);

	public UnityEngine.GameObject ButtonArrow ;
	public UnityEngine.UI.Slider sldExpbar;

	/// <summary>
	/// Holds the hero animation view, created lazily by `MainHeroChanged` and reused afterwards by
	/// reactivating it rather than re-instantiating it.
	/// </summary>
	private uFrame.MVVM.Views.ViewBase _heroViewBase;

	private HeroAnimationView _heroAnimationView;

	private UnityEngine.CanvasGroup _canvasGroupPanel;
	private UnityEngine.Vector3 _originTransformPanel;
	/// <summary>
	/// Horizontal offset in local units that the info panel slides across; at the default 100, the
	/// panel enters from 100 units to the right of its resting position.
	/// </summary>
	public float AnimSlideDistance = 100f;
	public float AnimSlideDuration = 0.3f;
	
	/// <summary>
	/// Caches the info panel's `CanvasGroup` and its resting local position. `goMainInfo` must
	/// carry a `CanvasGroup`, or every later fade fails.
	/// </summary>
	public void Awake()
	{
		_canvasGroupPanel = goMainInfo.GetComponent<UnityEngine.CanvasGroup>();
		_originTransformPanel = goMainInfo.transform.localPosition;
	}

	/// <summary>
	/// Runs the show or hide work first. On hide it refreshes the heroes' "new" status and puts the
	/// hero box back to the Hero expand slot type. On both show and hide it resets the current tab
	/// to `None` and re-executes the tab change.
	/// </summary>
	public override void VisibleChanged(bool arg1)
    {
		base.VisibleChanged(arg1);
		
		HandleVisibleList(arg1);
		if (!arg1)
		{
			Service<HeroService>.Instance.UpdateNewStatusAllHero();
			if (HeroList.HeroBox != null)
			{
				HeroList.HeroBox.CurrentExpandSlotType = ExpandSlotType.Hero;
			}
		}
		if (this.HeroList != null)
		{
			this.HeroList.CurrentTab = MenuTabType.None;
			this.HeroList.ExecuteChangeHeroTab();
		}
        
		return;
    }

	private void SetTabAt(int index)
	{
		if (this.mainComboTab != null)
		{
			this.mainComboTab.OnActiveTabAt(index);
		}
	}

	public override void ChangeHeroMaterialTabExecuted(ChangeHeroMaterialTabCommand command)
	{
		base.ChangeHeroMaterialTabExecuted(command);
		
		// The material tab uses tab index 1 and its own box title; `ChangeHeroTabExecuted` below
		// uses index 0 and the hero box title.
		this.HeroList.ExecuteChangeBoxDescription(Localize.Get("HeroMaterial"));
		
		SetTabAt(1);
	}

	
	public override void ChangeHeroTabExecuted(ChangeHeroTabCommand command)
	{
		base.ChangeHeroTabExecuted(command);
		
		this.HeroList.ExecuteChangeBoxDescription(Localize.Get("HeroBox_Title"));
		
		SetTabAt(0);
	}

	/// <summary>
	/// On show, it plays the home page music, initialises the box model and clears the skin label.
	/// Alpha is set to 0 so the panel stays invisible until the first `OnFadePanel` call. On hide,
	/// only the animation view is released.
	/// </summary>
	public void HandleVisibleList(bool isVisible)
	{
		if (isVisible)
		{
			AudioManagerExtension.PlayMusicByKey(AudioManager.Instance, "HomePage");
			this.HeroList.ExecuteOnInitBoxModel();
			_canvasGroupPanel.alpha = 0;
			Utilities.SetText(this.txtCurrentSkin, string.Empty);
			
			this.HeroList.ExecuteChangeBoxDescription(Localize.Get("HeroBox_Title"));
		}
		else
		{
			// The field is passed by ref so `DestroyViewBase` receives this view's own variable
			// rather than a local copy.
			this.DestroyHeroAnimtion(ref this._heroViewBase);
		}
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	/// <summary>
	/// The hero load and the waiting popup are published only when a hero box exists; without one,
	/// nothing further happens after the base `AfterShow`.
	/// </summary>
	public override void AfterShow()
	{
		base.AfterShow();
		if (this.HeroList.HeroBox != null)
		{
			this.HeroList.HeroBox.ExecuteOnLoadHero();
			uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
		}
	}

	/// <summary>
	/// The view is cast to `HeroAnimationView`, so it must be one; its animation is unloaded before
	/// the view object is destroyed.
	/// </summary>
	private void DestroyHeroAnimtion(ref uFrame.MVVM.Views.ViewBase viewBase)
	{
		if (viewBase != null)
		{
			HeroAnimationView heroAnimationView = (HeroAnimationView)viewBase;
			heroAnimationView.ExecuteOnUnloadAnimation();
			uFrame.MVVM.Views.ViewBase.DestroyViewBase(ref viewBase);
		}
	}
	
	protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
	{
		base.InitializeViewModel(model);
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
	/// A null view model is ignored. A view model without a hero hides the animation view and fades
	/// the panel out. Otherwise the animation view is created once and reused, loaded with the
	/// hero, and the panel is refreshed.
	/// </summary>
	public override void MainHeroChanged(HeroAnimationViewModel arg1)
	{
		base.MainHeroChanged(arg1);
		if (arg1 == null)
		{
			return;
		}
		
		if (arg1.Hero == null)
		{
			if (_heroViewBase != null)
			{
				uFrame.MVVM.Views.ViewBase.SetActive(_heroViewBase.gameObject, false);
			}
			OnUpdateUI(null);
			return;
		}

		if (_heroViewBase == null)
		{
			// First creation puts the prefab under `transHeroAnim` at local zero with a 2.2 × 2.2
			// scale, bound to the given view model.
			_heroViewBase = uFrame.MVVM.Views.ViewBase.InitView(
				this,
				goHeroAnimPrefab,
				arg1,
				UnityEngine.Vector3.zero,
				new UnityEngine.Vector3(2.2f, 2.2f, 1f),
				transHeroAnim,
				true);
		}
		else
		{
			uFrame.MVVM.Views.ViewBase.SetActive(_heroViewBase.gameObject.transform, true);
		}
		
		HeroAnimationView heroAnimationView = (HeroAnimationView)_heroViewBase;
		heroAnimationView.ExecuteOnLoadAnimation(arg1.Hero);
		heroAnimationView.ExecuteOnInitHeroIcon();
		OnUpdateUI(arg1);
	}

	/// <summary>
	/// A null argument fades the panel out and returns, so every branch after that works on a
	/// non-null view model. The attack label is written as physical first. It is then overwritten
	/// with the magic label when the hero's master sub-type is `Magic`.
	/// </summary>
	private void OnUpdateUI(HeroAnimationViewModel heroAnimation)
	{
		if (heroAnimation == null)
		{
			OnFadePanel(goMainInfo.transform, false);
			return;
		}
		OnFadePanel(goMainInfo.transform, true);
		
		string level = heroAnimation == null ? string.Empty : heroAnimation.Level.ToString();
		string maxLevel = heroAnimation == null ? string.Empty : heroAnimation.MaxLevel.ToString();
		string strAttack = heroAnimation == null ? string.Empty : string.Empty + heroAnimation.Attack;
		string strDefence = heroAnimation == null ? string.Empty : string.Empty + heroAnimation.Defence;
		string strHp = heroAnimation == null ? string.Empty : string.Empty + heroAnimation.HP;
		string strSpeed = heroAnimation == null ? string.Empty : string.Empty + heroAnimation.Speed;
		if (heroAnimation != null)
		{
			uFrame.MVVM.Views.ViewBase.SetActive(imgHeroType.gameObject, true);
			uFrame.MVVM.Views.ViewBase.SetImage(imgHeroType, GetSpriteTypeHero(heroAnimation.HeroType));
			string heroType = Localize.Get("HeroType_" + heroAnimation.HeroType);
			Utilities.SetText(txtHeroType, heroType);
		}
		else
		{
			uFrame.MVVM.Views.ViewBase.SetActive(imgHeroType.gameObject, false);
		}
		
		// The level text takes two arguments, the current level and the max level, in the order
		// the localized format expects.
		Utilities.SetText(txtLevel, new object[] { level, maxLevel }, Localize.Get("HERO_DETAIL_LEVEL_FORMAT"));
		
		uFrame.MVVM.Views.ViewBase.SetText(txtAttack, strAttack, Localize.Get("Hero_Detail_ATK_Physic") + " :{0}");
		uFrame.MVVM.Views.ViewBase.SetText(txtDefence, strDefence, Localize.Get("Hero_Detail_DEF") + " :{0}");
		uFrame.MVVM.Views.ViewBase.SetText(txtHP, strHp, Localize.Get("Hero_Detail_HP") + " :{0}");
		uFrame.MVVM.Views.ViewBase.SetText(txtSpeed, strSpeed, Localize.Get("Hero_Detail_SPD") + " :{0}");
		MasterHeroStat heroAttr;
		if (heroAnimation != null && heroAnimation.Hero != null)
		{
			heroAttr = heroAnimation.Hero.HeroAttr;
			// The name is shown as two lines: the nickname first, in a smaller colored span, then
			// the plain name.
			Utilities.SetText(txtName, new object[] { heroAttr.NickName, heroAttr.Name },"<color=#cbaf60><size=22>{0}</size></color>\n{1}");
			bool isMagicAttack = heroAnimation.Hero.Master.SubType == HeroSubType.Magic;
			if (isMagicAttack)
			{
				uFrame.MVVM.Views.ViewBase.SetText(txtAttack, strAttack, Localize.Get("Hero_Detail_ATK_Magic") + " :{0}");
			}
		}
		else
		{
			Utilities.SetText(txtName, string.Empty);
		}

		if (sldExpbar != null)
		{
			// `PercentExp` is assigned straight to the slider value, so it must already be in the
			// slider's range.
			sldExpbar.value = heroAnimation == null ? 0f : heroAnimation.PercentExp;
		}
	}

	public override void IsLockButtonChanged(bool arg1)
	{
		base.IsLockButtonChanged(arg1);
		
		if (btnLock == null || btnUnlock == null)
		{
			return;
		}
	}

	public void OnLockHero(bool isLock)
	{
	}

	public void OpenHeroDetail()
	{
		this.HeroList.Execute(new OpenPopupHeroDetailCommand());
	}

	/// <summary>
	/// `isRight` is passed through unchanged as the command's `Direction`, together with the
	/// current main hero.
	/// </summary>
	public void OnChangeSkin(int isRight)
	{
		HeroList.Execute(
			new ChangeUserHeroSkinCommand()
			{
				Direction = isRight,
				HeroAnim = this.HeroList.MainHero
			});
	}

	public override void IsShowArrowSkinChanged(bool arg1)
	{
		base.IsShowArrowSkinChanged(arg1);

		uFrame.MVVM.Views.ViewBase.SetActive(ButtonArrow, arg1);
	}

	/// <summary>
	/// `arg1` is used directly as an index into `HeroSkins`, so it must lie between 0 and Count-1
	/// whenever the list is non-empty.
	/// </summary>
	public override void CurrentSkinIndexChanged(int arg1)
	{
		base.CurrentSkinIndexChanged(arg1);

		if (HeroList.HeroSkins != null && HeroList.HeroSkins.Count > 0)
		{
			Utilities.SetText(txtCurrentSkin, HeroList.HeroSkins[arg1].SkinName);
			UpdateHeroInfoWhenChangeAvatar(HeroList.MainHero, HeroList.HeroSkins[arg1].Id);
		}
	}

	/// <summary>
	/// Rewrites the four stat labels from the hero view model, using the same physical/magic attack
	/// label rule as `OnUpdateUI`.
	/// </summary>
	private void UpdateHeroInfoWhenChangeAvatar(HeroAnimationViewModel heroAnimation, long skinId)
	{
		string strAttack = heroAnimation == null ? string.Empty : string.Empty + heroAnimation.Attack;
		string strDefence = heroAnimation == null ? string.Empty : string.Empty + heroAnimation.Defence;
		string strHp = heroAnimation == null ? string.Empty : string.Empty + heroAnimation.HP;
		string strSpeed = heroAnimation == null ? string.Empty : string.Empty + heroAnimation.Speed;
		
		uFrame.MVVM.Views.ViewBase.SetText(txtAttack, strAttack, Localize.Get("Hero_Detail_ATK_Physic") + " :{0}");
		uFrame.MVVM.Views.ViewBase.SetText(txtDefence, strDefence, Localize.Get("Hero_Detail_DEF") + " :{0}");
		uFrame.MVVM.Views.ViewBase.SetText(txtHP, strHp, Localize.Get("Hero_Detail_HP") + " :{0}");
		uFrame.MVVM.Views.ViewBase.SetText(txtSpeed, strSpeed, Localize.Get("Hero_Detail_SPD") + " :{0}");
		
		if (heroAnimation != null && heroAnimation.Hero != null)
		{
			bool isMagicAttack = heroAnimation.Hero.Master.SubType == HeroSubType.Magic;
			if (isMagicAttack)
			{
				uFrame.MVVM.Views.ViewBase.SetText(this.txtAttack, strAttack, Localize.Get("Hero_Detail_ATK_Magic") + " :{0}");
			}
		}
	}

	public override void HeroSkinsOnAdd(MasterHeroSkin arg1)
	{
		base.HeroSkinsOnAdd(arg1);
	}

	/// <summary>
	/// Returns null for an empty or missing list and for any type not listed. For example,
	/// `HeroType.Defence` reads position 2 and `HeroType.Rainbow` reads position 5.
	/// </summary>
	private UnityEngine.Sprite GetSpriteTypeHero(HeroType type)
	{
		if (heroTypeList == null || heroTypeList.Count == 0)
		{
			return null;
		}

		switch (type)
		{
			case HeroType.Attack:
				return this.heroTypeList[0];
			case HeroType.Balanced:
				return this.heroTypeList[1];
			case HeroType.Defence:
				return this.heroTypeList[2];
			case HeroType.Magic:
				return this.heroTypeList[3];
			case HeroType.Support:
				return this.heroTypeList[4];
			case HeroType.Rainbow:
				return this.heroTypeList[5];
			default:
				return null;
		}
	}

	public override void SkillsRemoved(uFrame.MVVM.Views.ViewBase view)
	{
		base.SkillsRemoved(view);
		uFrame.MVVM.Views.ViewBase.DestroyViewBase(ref view);
	}
	
	public override void PassiveSkillsRemoved(uFrame.MVVM.Views.ViewBase view)
	{
		base.PassiveSkillsRemoved(view);
		uFrame.MVVM.Views.ViewBase.DestroyViewBase(ref view);
	}
	
	/// <summary>
	/// Active skills and passive skills are both built from the same `goSkillPrefab`.
	/// </summary>
	public override uFrame.MVVM.Views.ViewBase SkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		return this.InstantiateView(goSkillPrefab, viewModel);
	}

	public override uFrame.MVVM.Views.ViewBase PassiveSkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		return this.InstantiateView(goSkillPrefab, viewModel);
	}

	/// <summary>
	/// For a fade-in with the default settings, alpha goes from 0 to 1 over 0.3 s. The panel jumps
	/// to its origin plus 100 on X and eases back to the origin with `OutQuart`. For a fade-out,
	/// alpha goes from 1 to 0, and the start and end points pass through `Utilities.SwapVector`
	/// before the same move. The panel is not interactable while the alpha tween runs and becomes
	/// interactable when it completes, in both directions.
	/// </summary>
	public void OnFadePanel(UnityEngine.Transform tran, bool isFadeIn)
	{
		// Each call first resets the panel to its cached resting position, so a new fade always
		// measures its slide from the same origin.
		tran.localPosition = _originTransformPanel;
		_canvasGroupPanel.alpha = isFadeIn ? 0 : 1;
		_canvasGroupPanel.interactable = false;
		DG.Tweening.DOTween
			.To(val => _canvasGroupPanel.alpha = val, _canvasGroupPanel.alpha, isFadeIn ? 1 : 0, AnimSlideDuration)
			.OnComplete(() => _canvasGroupPanel.interactable = true);

		int addVal = isFadeIn ? 1 : -1;
		var start = tran.localPosition;
		var end = tran.localPosition + new UnityEngine.Vector3(AnimSlideDistance, 0, 0);
		if (!isFadeIn)
		{
			Utilities.SwapVector(ref start, ref end);
		}
		tran.localPosition = end;
		tran.DOLocalMoveX(start.x, AnimSlideDuration)
		    .SetEase(DG.Tweening.Ease.OutQuart);
	}
}
