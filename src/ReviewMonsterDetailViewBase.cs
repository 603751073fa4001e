/*
 * Binds a ReviewMonsterDetailViewModel to Unity UI. The serialized inspector values seed the view
 * model in InitializeViewModel. Bind then connects buttons, one toggle, three child-view
 * collections and the property and command observers, and each connection is skipped when its own
 * _Bind flag is cleared. The change and command handlers are empty virtual hooks for a subclass to
 * override. The Execute methods let UI code push commands into the view model's command streams.
 */
using System;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Bind and every Execute method read ReviewMonsterDetail, so they need a view model of this type
/// attached.
/// </summary>
public class ReviewMonsterDetailViewBase : ViewBase
{
	
	/// <summary>
	/// The View Model Properties fields are inspector defaults that InitializeViewModel copies into
	/// the view model. The three ViewBase references are turned into their view models at that
	/// point.
	/// </summary>
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public ViewBase _CurrentMotion;
	
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public float _MotionScale;
	
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public bool _IsShowHeroes;
	
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public bool _IsLoopMotion;
	
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public ViewBase _Hero;
	
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public float _Scale;
	
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public ViewBase _CurrentSkin;
	
	/// <summary>
	/// Each _Bind flag starts as true, and when it is cleared Bind skips the matching connection.
	/// The protected fields in the same group are the UI target or the options for that connection.
	/// </summary>
	[UFToggleGroup("DetailBackHome")]
	[HideInInspector]
	public bool _BindDetailBackHome = true;

	/// <summary>
	/// FormerlySerializedAs keeps values saved under the older lower-case field names, so renaming
	/// these fields does not lose scene data.
	/// </summary>
	[UFGroup("DetailBackHome")]
	[FormerlySerializedAs("_DetailBackHomebutton")]
	[SerializeField]
	[HideInInspector]
	protected Button _DetailBackHomeButton;

	[UFToggleGroup("IsLoopMotion")]
	[HideInInspector]
	public bool _BindIsLoopMotion = true;

	[UFGroup("IsLoopMotion")]
	[FormerlySerializedAs("_IsLoopMotiontoggle")]
	[UnityEngine.SerializeField]
	[UnityEngine.HideInInspector]
	protected Toggle _IsLoopMotionToggle;

	[UFToggleGroup("Motions")]
	[HideInInspector]
	public bool _BindMotions = true;

	[UFGroup("Motions")]
	[FormerlySerializedAs("_Motionsparent")]
	[SerializeField]
	[HideInInspector]
	protected Transform _MotionsParent;

	/// <summary>
	/// This flag goes straight to BindToViewCollection together with the parent transform. Its
	/// effect is decided by that binding.
	/// </summary>
	[UFGroup("Motions")]
	[FormerlySerializedAs("_MotionsviewFirst")]
	[SerializeField]
	[HideInInspector]
	protected bool _MotionsViewFirst;

	[UFToggleGroup("Skins")]
	[HideInInspector]
	public bool _BindSkins = true;

	[UFGroup("Skins")]
	[FormerlySerializedAs("_Skinsparent")]
	[SerializeField]
	[HideInInspector]
	protected Transform _SkinsParent;

	[UFGroup("Skins")]
	[FormerlySerializedAs("_SkinsviewFirst")]
	[SerializeField]
	[HideInInspector]
	protected bool _SkinsViewFirst;

	[UFToggleGroup("IsShowHeroes")]
	[HideInInspector]
	public bool _BindIsShowHeroes = true;

	/// <summary>
	/// The OnlyWhenChanged flags are passed to BindProperty as its third argument.
	/// </summary>
	[UFGroup("IsShowHeroes")]
	[FormerlySerializedAs("_IsShowHeroesonlyWhenChanged")]
	[SerializeField]
	[HideInInspector]
	protected bool _IsShowHeroesOnlyWhenChanged;
	
	/// <summary>
	/// DetailChangeMonster has a flag but no button, so Bind only connects its executed handler.
	/// </summary>
	[UFToggleGroup("DetailChangeMonster")]
	[HideInInspector]
	public bool _BindDetailChangeMonster = true;
	
	[UFToggleGroup("BuffEffects")]
	[HideInInspector]
	public bool _BindBuffEffects = true;

	[UFGroup("BuffEffects")]
	[FormerlySerializedAs("_BuffEffectsparent")]
	[SerializeField]
	[HideInInspector]
	protected Transform _BuffEffectsParent;

	[UFGroup("BuffEffects")]
	[FormerlySerializedAs("_BuffEffectsviewFirst")]
	[SerializeField]
	[HideInInspector]
	protected bool _BuffEffectsViewFirst;
	
	[UFToggleGroup("DetailSelectMonster")]
	[HideInInspector]
	public bool _BindDetailSelectMonster = true;

	[UFGroup("DetailSelectMonster")]
	[FormerlySerializedAs("_DetailSelectMonsterbutton")]
	[SerializeField]
	[HideInInspector]
	protected Button _DetailSelectMonsterButton;

	[UFToggleGroup("CurrentMotion")]
	[HideInInspector]
	public bool _BindCurrentMotion = true;

	[UFGroup("CurrentMotion")]
	[FormerlySerializedAs("_CurrentMotiononlyWhenChanged")]
	[SerializeField]
	[HideInInspector]
	protected bool _CurrentMotionOnlyWhenChanged;
	
	/// <summary>
	/// CreateEffect is also bound only to its executed handler. There is no button field for it.
	/// </summary>
	[UFToggleGroup("CreateEffect")]
	[HideInInspector]
	public bool _BindCreateEffect = true;

	[UFToggleGroup("Hero")]
	[HideInInspector]
	public bool _BindHero = true;

	[UFGroup("Hero")]
	[FormerlySerializedAs("_HeroonlyWhenChanged")]
	[SerializeField]
	[HideInInspector]
	protected bool _HeroOnlyWhenChanged;

	/// <summary>
	/// This second IsLoopMotion option belongs to the property observer, not to the toggle declared
	/// above it.
	/// </summary>
	[UFGroup("IsLoopMotion")]
	[FormerlySerializedAs("_IsLoopMotiononlyWhenChanged")]
	[SerializeField]
	[HideInInspector]
	protected bool _IsLoopMotionOnlyWhenChanged;
	
	[UFToggleGroup("Scale")]
	[HideInInspector]
	public bool _BindScale = true;

	[UFGroup("Scale")]
	[FormerlySerializedAs("_ScaleonlyWhenChanged")]
	[SerializeField]
	[HideInInspector]
	protected bool _ScaleOnlyWhenChanged;
	
	[UFToggleGroup("DetailToBattle")]
	[HideInInspector]
	public bool _BindDetailToBattle = true;

	[UFGroup("DetailToBattle")]
	[FormerlySerializedAs("_DetailToBattlebutton")]
	[SerializeField]
	[HideInInspector]
	protected Button _DetailToBattleButton;

	[UFToggleGroup("CurrentSkin")]
	[HideInInspector]
	public bool _BindCurrentSkin = true;

	[UFGroup("CurrentSkin")]
	[FormerlySerializedAs("_CurrentSkinonlyWhenChanged")]
	[SerializeField]
	[HideInInspector]
	protected bool _CurrentSkinOnlyWhenChanged;
	
	[UFToggleGroup("MotionScale")]
	[HideInInspector]
	public bool _BindMotionScale = true;

	[UFGroup("MotionScale")]
	[FormerlySerializedAs("_MotionScaleonlyWhenChanged")]
	[SerializeField]
	[HideInInspector]
	protected bool _MotionScaleOnlyWhenChanged;
	
	public override string DefaultIdentifier
	{
		get
		{
			return base.DefaultIdentifier;
		}
	}
	
	public override Type ViewModelType
	{
		get
		{
			return typeof(ReviewMonsterDetailViewModel);
		}
	}
	
	public ReviewMonsterDetailViewModel ReviewMonsterDetail
	{
		get
		{
			// This is a direct cast. A view model of another type throws InvalidCastException, and
			// a null one returns null.
			return ((ReviewMonsterDetailViewModel)(ViewModelObject));
		}
	}
	
	protected override void InitializeViewModel (ViewModel model)
	{
		base.InitializeViewModel(model);
		var casted = ((ReviewMonsterDetailViewModel)(model));
		// A view reference is resolved to its view model through ViewService. The as cast gives
		// null when the fetched model has another type, so a wrongly typed reference leaves the
		// property null instead of throwing.
		casted.CurrentMotion = (_CurrentMotion == null ? null : ViewService.FetchViewModel(_CurrentMotion) as ReviewMotionViewModel);
		// Plain values are copied as they are, so an unset float in the inspector arrives as 0.
		casted.MotionScale = _MotionScale;
		casted.IsShowHeroes = _IsShowHeroes;
		casted.IsLoopMotion = _IsLoopMotion;
		casted.Hero = (_Hero == null ? null : ViewService.FetchViewModel(_Hero) as HeroAnimationViewModel);
		casted.Scale = _Scale;
		casted.CurrentSkin = (_CurrentSkin == null ? null : ViewService.FetchViewModel(_CurrentSkin) as HeroSkinItemViewModel);
	}
	
	public override void Bind()
	{
		// Base binding runs first, before this view adds its own connections.
		base.Bind();
		if (_BindDetailBackHome)
		{
			this.BindButtonToCommand(_DetailBackHomeButton, ReviewMonsterDetail.DetailBackHome);
		}
		if (_BindIsLoopMotion)
		{
			// The same _BindIsLoopMotion flag also controls the IsLoopMotion property observer
			// further down, so clearing it turns off both.
			this.BindToggleToProperty(_IsLoopMotionToggle, ReviewMonsterDetail.IsLoopMotionProperty);
		}
		if (_BindMotions)
		{
			// Each motion view model gets a child view from MotionsCreateView under
			// _MotionsParent, and the Added and Removed hooks are told about it.
			this.BindToViewCollection(ReviewMonsterDetail.Motions, MotionsCreateView, MotionsAdded, MotionsRemoved, _MotionsParent, _MotionsViewFirst);
		}
		if (_BindSkins)
		{
			this.BindToViewCollection(ReviewMonsterDetail.Skins, SkinsCreateView, SkinsAdded, SkinsRemoved, _SkinsParent, _SkinsViewFirst);
		}
		if (_BindIsShowHeroes)
		{
			this.BindProperty(ReviewMonsterDetail.IsShowHeroesProperty, IsShowHeroesChanged, _IsShowHeroesOnlyWhenChanged);
		}
		if (_BindDetailChangeMonster)
		{
			// DetailChangeMonsterExecuted runs whenever the command fires, whether the command
			// came from ExecuteDetailChangeMonster or from another sender.
			this.BindCommandExecuted(ReviewMonsterDetail.DetailChangeMonster, DetailChangeMonsterExecuted);
		}
		if (_BindBuffEffects)
		{
			this.BindToViewCollection(ReviewMonsterDetail.BuffEffects, BuffEffectsCreateView, BuffEffectsAdded, BuffEffectsRemoved, _BuffEffectsParent, _BuffEffectsViewFirst);
		}
		if (_BindDetailSelectMonster)
		{
			this.BindCommandExecuted(ReviewMonsterDetail.DetailSelectMonster, DetailSelectMonsterExecuted);
		}
		if (_BindCurrentMotion)
		{
			this.BindProperty(ReviewMonsterDetail.CurrentMotionProperty, CurrentMotionChanged, _CurrentMotionOnlyWhenChanged);
		}
		if (_BindCreateEffect)
		{
			this.BindCommandExecuted(ReviewMonsterDetail.CreateEffect, CreateEffectExecuted);
		}
		if (_BindIsLoopMotion)
		{
			this.BindProperty(ReviewMonsterDetail.IsLoopMotionProperty, IsLoopMotionChanged, _IsLoopMotionOnlyWhenChanged);
		}
		if (_BindHero)
		{
			this.BindProperty(ReviewMonsterDetail.HeroProperty, HeroChanged, _HeroOnlyWhenChanged);
		}
		// _BindDetailSelectMonster controls both this button and the executed handler bound
		// earlier.
		if (_BindDetailSelectMonster)
		{
			this.BindButtonToCommand(_DetailSelectMonsterButton, ReviewMonsterDetail.DetailSelectMonster);
		}
		if (_BindScale)
		{
			this.BindProperty(ReviewMonsterDetail.ScaleProperty, ScaleChanged, _ScaleOnlyWhenChanged);
		}
		if (_BindSkins)
		{
			// Skins gets a child-view collection above and item-level add and remove callbacks
			// here. Both depend on _BindSkins.
			this.BindCollection(ReviewMonsterDetail.Skins, SkinsOnAdd, SkinsOnRemove);
		}
		if (_BindDetailToBattle)
		{
			this.BindButtonToCommand(_DetailToBattleButton, ReviewMonsterDetail.DetailToBattle);
		}
		if (_BindCurrentSkin)
		{
			this.BindProperty(ReviewMonsterDetail.CurrentSkinProperty, CurrentSkinChanged, _CurrentSkinOnlyWhenChanged);
		}
		if (_BindMotionScale)
		{
			this.BindProperty(ReviewMonsterDetail.MotionScaleProperty, MotionScaleChanged, _MotionScaleOnlyWhenChanged);
		}
	}
	
	/// <summary>
	/// This is the default factory for motion child views. Overriding it changes which view is
	/// built for each view model.
	/// </summary>
	public virtual ViewBase MotionsCreateView(ViewModel viewModel)
	{
		return this.InstantiateView(viewModel);
	}
	
	/// <summary>
	/// The empty Added and Removed hooks, here and below, are for a subclass to react when a child
	/// view appears or leaves.
	/// </summary>
	public virtual void MotionsAdded(ViewBase view)
	{
	}
	
	public virtual void MotionsRemoved(ViewBase view)
	{
	}
	
	public virtual ViewBase SkinsCreateView(ViewModel viewModel)
	{
		return this.InstantiateView(viewModel);
	}
	
	public virtual void SkinsAdded(ViewBase view)
	{
	}
	
	public virtual void SkinsRemoved(ViewBase view)
	{
	}
	
	/// <summary>
	/// The change and executed hooks below do nothing in this class. A subclass overrides the ones
	/// it needs.
	/// </summary>
	public virtual void IsShowHeroesChanged(bool arg1)
	{
	}
	
	public virtual void DetailChangeMonsterExecuted(DetailChangeMonsterCommand command)
	{
	}
	
	public virtual ViewBase BuffEffectsCreateView(ViewModel viewModel)
	{
		return this.InstantiateView(viewModel);
	}
	
	public virtual void BuffEffectsAdded(ViewBase view)
	{
	}
	
	public virtual void BuffEffectsRemoved(ViewBase view)
	{
	}
	
	public virtual void DetailSelectMonsterExecuted(DetailSelectMonsterCommand command)
	{
	}
	
	public virtual void CurrentMotionChanged(ReviewMotionViewModel arg1)
	{
	}
	
	public virtual void CreateEffectExecuted(CreateEffectCommand command)
	{
	}
	
	public virtual void IsLoopMotionChanged(bool arg1)
	{
	}
	
	public virtual void HeroChanged(HeroAnimationViewModel arg1)
	{
	}
	
	public virtual void ScaleChanged(float arg1)
	{
	}
	
	/// <summary>
	/// These get the skin view model itself, not a view, in contrast to SkinsAdded and
	/// SkinsRemoved.
	/// </summary>
	public virtual void SkinsOnAdd(HeroSkinItemViewModel arg1)
	{
	}
	
	public virtual void SkinsOnRemove(HeroSkinItemViewModel arg1)
	{
	}
	
	public virtual void CurrentSkinChanged(HeroSkinItemViewModel arg1)
	{
	}
	
	public virtual void MotionScaleChanged(float arg1)
	{
	}
	
	/// <summary>
	/// ReloadReviewMonsterDetail and DetailReloadSkins can be sent from here, but Bind connects
	/// nothing to them.
	/// </summary>
	public virtual void ExecuteReloadReviewMonsterDetail()
	{
		// Each Execute method builds a new command with the view model as Sender and sends it into
		// that command's stream through OnNext.
		ReviewMonsterDetail.ReloadReviewMonsterDetail.OnNext(new ReloadReviewMonsterDetailCommand()
		{
			Sender = ReviewMonsterDetail,
		});
	}
	
	public virtual void ExecuteDetailChangeMonster()
	{
		ReviewMonsterDetail.DetailChangeMonster.OnNext(new DetailChangeMonsterCommand()
		{
			Sender = ReviewMonsterDetail,
		});
	}
	
	public virtual void ExecuteDetailBackHome()
	{
		ReviewMonsterDetail.DetailBackHome.OnNext(new DetailBackHomeCommand()
		{
			Sender = ReviewMonsterDetail,
		});
	}
	
	public virtual void ExecuteDetailSelectMonster()
	{
		ReviewMonsterDetail.DetailSelectMonster.OnNext(new DetailSelectMonsterCommand()
		{
			Sender = ReviewMonsterDetail,
		});
	}
	
	public virtual void ExecuteDetailToBattle()
	{
		ReviewMonsterDetail.DetailToBattle.OnNext(new DetailToBattleCommand()
		{
			Sender = ReviewMonsterDetail,
		});
	}
	
	public virtual void ExecuteDetailReloadSkins()
	{
		ReviewMonsterDetail.DetailReloadSkins.OnNext(new DetailReloadSkinsCommand()
		{
			Sender = ReviewMonsterDetail,
		});
	}
	
	public virtual void ExecuteCreateEffect()
	{
		ReviewMonsterDetail.CreateEffect.OnNext(new CreateEffectCommand()
		{
			Sender = ReviewMonsterDetail,
		});
	}
	
	/// <summary>
	/// This overload also carries the chosen hero as the command's Argument.
	/// </summary>
	public virtual void ExecuteDetailChangeMonster(UserHero arg)
	{
		ReviewMonsterDetail.DetailChangeMonster.OnNext(new DetailChangeMonsterCommand()
		{
			Sender = ReviewMonsterDetail,
			Argument = arg,
		});
	}
	
	/// <summary>
	/// This overload also carries the resource as the command's Argument.
	/// </summary>
	public virtual void ExecuteCreateEffect(GameResourceViewModel arg)
	{
		ReviewMonsterDetail.CreateEffect.OnNext(new CreateEffectCommand()
		{
			Sender = ReviewMonsterDetail,
			Argument = arg,
		});
	}
}
