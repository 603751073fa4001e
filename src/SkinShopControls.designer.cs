using System;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class HeroSkinIconForSaleViewBase : HeroSkinIconView {

	[UnityEngine.Serialization.FormerlySerializedAsAttribute("_SkinIconStatusonlyWhenChanged")]
	[UFGroup("SkinIconStatus")]
	[SerializeField, HideInInspector]
	protected bool _SkinIconStatusOnlyWhenChanged;

	[SerializeField]
	[UFGroup("SkinName")]
	[HideInInspector]
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("_SkinNameonlyWhenChanged")]
	protected bool _SkinNameOnlyWhenChanged;

	[SerializeField]
	[UFGroup("SkinIcon")]
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("_SkinIcononlyWhenChanged")]
	[HideInInspector]
	protected bool _SkinIconOnlyWhenChanged;

	[HideInInspector, UFToggleGroup("SkinIconStatus")]
	public bool _BindSkinIconStatus = true;

	[HideInInspector, UFToggleGroup("SkinName")]
	public bool _BindSkinName = true;

	[HideInInspector, UFToggleGroup("InitHeroSkinIcon")]
	public bool _BindInitHeroSkinIcon = true;

	[HideInInspector, UFToggleGroup("SkinIcon")]
	public bool _BindSkinIcon = true;

	public HeroSkinIconForSaleViewBase() {
	}

	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}

	public override System.Type ViewModelType {
		get {
			return typeof(HeroSkinIconForSaleViewModel);
		}
	}

	public HeroSkinIconForSaleViewModel HeroSkinIconForSale {
		get {
			return (HeroSkinIconForSaleViewModel)ViewModelObject;
		}
	}

	protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model) {
		base.InitializeViewModel (model);
	}

	public override void Bind () {
		base.Bind ();
		if (_BindSkinIconStatus) {
			ViewBindings.BindProperty<HeroIconStatusType>(this, HeroSkinIconForSale.SkinIconStatusProperty, SkinIconStatusChanged, _SkinIconStatusOnlyWhenChanged);
		}
		if (_BindSkinName) {
			ViewBindings.BindProperty<string>(this, HeroSkinIconForSale.SkinNameProperty, SkinNameChanged, _SkinNameOnlyWhenChanged);
		}
		if (_BindInitHeroSkinIcon) {
			ViewBindings.BindCommandExecuted<InitHeroSkinIconCommand>(this, HeroSkinIconForSale.InitHeroSkinIcon, InitHeroSkinIconExecuted);
		}
		if (_BindSkinIcon) {
			ViewBindings.BindProperty<int>(this, HeroSkinIconForSale.SkinIconProperty, SkinIconChanged, _SkinIconOnlyWhenChanged);
		}
	}

	public virtual void SkinIconStatusChanged(HeroIconStatusType arg1) {
	}

	public virtual void SkinNameChanged(string arg1) {
	}

	public virtual void InitHeroSkinIconExecuted(InitHeroSkinIconCommand command) {
	}

	public virtual void SkinIconChanged(int arg1) {
	}
}
public class HeroSkinIconViewBase : ViewBase {

	[HideInInspector, SerializeField, UFGroup("View Model Properties")]
	public int _SkinIcon;

	[SerializeField, UFGroup("View Model Properties"), HideInInspector]
	public HeroIconStatusType _SkinIconStatus;

	[HideInInspector, UFGroup("View Model Properties"), SerializeField]
	public string _SkinName;

	[SerializeField, HideInInspector, UFGroup("SkinIconStatus"), FormerlySerializedAs("_SkinIconStatusonlyWhenChanged")]
	protected bool _SkinIconStatusOnlyWhenChanged;

	[SerializeField, HideInInspector, UFGroup("SkinIcon"), FormerlySerializedAs("_SkinIcononlyWhenChanged")]
	protected bool _SkinIconOnlyWhenChanged;

	[HideInInspector, SerializeField, FormerlySerializedAs("_SkinNameonlyWhenChanged"), UFGroup("SkinName")]
	protected bool _SkinNameOnlyWhenChanged;

	[UFToggleGroup("InitHeroSkinIcon"), HideInInspector]
	public bool _BindInitHeroSkinIcon = true;

	[HideInInspector, UFToggleGroup("SkinIconStatus")]
	public bool _BindSkinIconStatus = true;

	[UFToggleGroup("SkinIcon"), HideInInspector]
	public bool _BindSkinIcon = true;

	[UFToggleGroup("SkinName"), HideInInspector]
	public bool _BindSkinName = true;

	public HeroSkinIconViewBase() {
	}

	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}

	public override System.Type ViewModelType {
		get {
			return typeof(HeroSkinIconViewModel);
		}
	}

	public HeroSkinIconViewModel HeroSkinIcon {
		get {
			return (HeroSkinIconViewModel)ViewModelObject;
		}
	}

	protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model) {
		base.InitializeViewModel (model);
		HeroSkinIconViewModel vm = (HeroSkinIconViewModel) model;
		vm.SkinIcon = this._SkinIcon;
		vm.SkinIconStatus = this._SkinIconStatus;
		vm.SkinName = this._SkinName;
	}

	public override void Bind () {
		base.Bind ();
		if (_BindInitHeroSkinIcon) {
			ViewBindings.BindCommandExecuted<InitHeroSkinIconCommand>(this, HeroSkinIcon.InitHeroSkinIcon, InitHeroSkinIconExecuted);
		}
		if (_BindSkinIconStatus) {
			ViewBindings.BindProperty<HeroIconStatusType>(this, HeroSkinIcon.SkinIconStatusProperty, SkinIconStatusChanged, _SkinIconStatusOnlyWhenChanged);
		}
		if (_BindSkinIcon) {
			ViewBindings.BindProperty<int>(this, HeroSkinIcon.SkinIconProperty, SkinIconChanged, _SkinIconOnlyWhenChanged);
		}
		if (_BindSkinName) {
			ViewBindings.BindProperty<string>(this, HeroSkinIcon.SkinNameProperty, SkinNameChanged, _SkinNameOnlyWhenChanged);
		}
	}

	public virtual void InitHeroSkinIconExecuted(InitHeroSkinIconCommand command) {
	}

	public virtual void SkinIconStatusChanged(HeroIconStatusType arg1) {
	}

	public virtual void SkinIconChanged(int arg1) {
	}

	public virtual void SkinNameChanged(string arg1) {
	}

	public virtual void ExecuteOnClickOnItem() {
		HeroSkinIcon.OnClickOnItem.OnNext(new OnClickOnItemCommand() { Sender = this.HeroSkinIcon});
	}

	public virtual void ExecuteInitHeroSkinIcon() {
		HeroSkinIcon.InitHeroSkinIcon.OnNext(new InitHeroSkinIconCommand() { Sender = this.HeroSkinIcon});
	}
}
public class SkinBoxViewBase : HeroBoxContainerView {

	[SerializeField, HideInInspector, UFGroup("View Model Properties")]
	public EquipEffectType _Hero;

	[SerializeField]
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroonlyWhenChanged")]
	[HideInInspector, UFGroup("Hero")]
	protected bool _HeroOnlyWhenChanged;

	[UFToggleGroup("Hero"), HideInInspector]
	public bool _BindHero = true;

	public SkinBoxViewBase() {
	}

	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}

	public override System.Type ViewModelType {
		get {
			return typeof(SkinBoxViewModel);
		}
	}

	public SkinBoxViewModel SkinBox {
		get {
			return (SkinBoxViewModel)ViewModelObject;
		}
	}

	protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model) {
		base.InitializeViewModel (model);
		SkinBoxViewModel vm = (SkinBoxViewModel) model;
		vm.Hero = this._Hero;
	}

	public override void Bind () {
		base.Bind ();
		if (_BindHero) {
			ViewBindings.BindProperty<EquipEffectType>(this, SkinBox.HeroProperty, HeroChanged, _HeroOnlyWhenChanged);
		}
	}

	public virtual void HeroChanged(EquipEffectType arg1) {
	}

	public virtual void ExecuteOpenSkinRoom() {
		SkinBox.OpenSkinRoom.OnNext(new OpenSkinRoomCommand() { Sender = this.SkinBox});
	}
}
public class SkinRoomViewBase : ViewBase {

	[HideInInspector, UFGroup("View Model Properties"), SerializeField]
	public ViewBase _Hero;

	[SerializeField, UFGroup("View Model Properties"), HideInInspector]
	public bool _IsShowCustomPanel;

	[SerializeField]
	[UFGroup("HeroSkinIcons")]
	[FormerlySerializedAs("_HeroSkinIconsparent")]
	[HideInInspector]
	protected Transform _HeroSkinIconsParent;

	[FormerlySerializedAs("_HeroSkinIconsviewFirst")]
	[HideInInspector, SerializeField, UFGroup("HeroSkinIcons")]
	protected bool _HeroSkinIconsViewFirst;

	[SerializeField]
	[HideInInspector]
	[UFGroup("CustomSkinIcons")]
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("_CustomSkinIconsparent")]
	protected Transform _CustomSkinIconsParent;

	[SerializeField, UFGroup("CustomSkinIcons")]
	[HideInInspector]
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("_CustomSkinIconsviewFirst")]
	protected bool _CustomSkinIconsViewFirst;

	[SerializeField, UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsShowCustomPanelonlyWhenChanged"), UFGroup("IsShowCustomPanel"), HideInInspector]
	protected bool _IsShowCustomPanelOnlyWhenChanged;

	[SerializeField]
	[UFGroup("Hero")]
	[UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroonlyWhenChanged")]
	[HideInInspector]
	protected bool _HeroOnlyWhenChanged;

	[UFToggleGroup("HeroSkinIcons"), HideInInspector]
	public bool _BindHeroSkinIcons = true;

	[UFToggleGroup("CustomSkinIcons"), HideInInspector]
	public bool _BindCustomSkinIcons = true;

	[HideInInspector, UFToggleGroup("IsShowCustomPanel")]
	public bool _BindIsShowCustomPanel = true;

	[UFToggleGroup("Hero"), HideInInspector]
	public bool _BindHero = true;

	public SkinRoomViewBase() {
	}

	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}

	public override System.Type ViewModelType {
		get {
			return typeof(SkinRoomViewModel);
		}
	}

	public SkinRoomViewModel SkinRoom {
		get {
			return (SkinRoomViewModel)ViewModelObject;
		}
	}

	protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model) {
		base.InitializeViewModel (model);
		SkinRoomViewModel vm = (SkinRoomViewModel) model;
		vm.Hero = this._Hero == null ? null : ViewService.FetchViewModel(this._Hero) as HeroAnimationViewModel;
		vm.IsShowCustomPanel = this._IsShowCustomPanel;
	}

	public override void Bind () {
		base.Bind ();
		if (_BindHeroSkinIcons) {
			ViewBindings.BindToViewCollection(this, SkinRoom.HeroSkinIcons, HeroSkinIconsCreateView, HeroSkinIconsAdded, HeroSkinIconsRemoved, this._HeroSkinIconsParent, this._HeroSkinIconsViewFirst);
		}
		if (_BindCustomSkinIcons) {
			ViewBindings.BindToViewCollection(this, SkinRoom.CustomSkinIcons, CustomSkinIconsCreateView, CustomSkinIconsAdded, CustomSkinIconsRemoved, this._CustomSkinIconsParent, this._CustomSkinIconsViewFirst);
		}
		if (_BindIsShowCustomPanel) {
			ViewBindings.BindProperty<System.Boolean>(this, SkinRoom.IsShowCustomPanelProperty, IsShowCustomPanelChanged, this._IsShowCustomPanelOnlyWhenChanged);
		}
		if (_BindHero) {
			ViewBindings.BindProperty<HeroAnimationViewModel>(this, SkinRoom.HeroProperty, HeroChanged, _HeroOnlyWhenChanged);
		}
	}

	public virtual ViewBase HeroSkinIconsCreateView(ViewModel viewModel) {
		return base.InstantiateView (viewModel);
	}

	public virtual void HeroSkinIconsAdded(ViewBase view) {
	}

	public virtual void HeroSkinIconsRemoved(ViewBase view) {
	}

	public virtual ViewBase CustomSkinIconsCreateView(ViewModel viewModel) {
		return base.InstantiateView (viewModel);
	}

	public virtual void CustomSkinIconsAdded(ViewBase view) {
	}

	public virtual void CustomSkinIconsRemoved(ViewBase view) {
	}

	public virtual void IsShowCustomPanelChanged(bool arg1) {
	}

	public virtual void HeroChanged(HeroAnimationViewModel arg1) {
	}

	public virtual void ExecuteInitCommonModel() {
		SkinRoom.InitCommonModel.OnNext(new InitCommonModelCommand() { Sender = this.SkinRoom});
	}

	public virtual void ExecuteCloseCommonModel() {
		SkinRoom.CloseCommonModel.OnNext(new CloseCommonModelCommand() { Sender = this.SkinRoom});
	}
}
public class SkinShopViewBase : ViewBase {

	[SerializeField, HideInInspector, UFGroup("View Model Properties")]
	public ViewBase _Hero;

	[SerializeField, HideInInspector, UFGroup("View Model Properties")]
	public ViewBase _CurentSelectSkin;

	[SerializeField, HideInInspector, UFGroup("Hero"), FormerlySerializedAs("_HeroonlyWhenChanged")]
	protected bool _HeroOnlyWhenChanged;

	[SerializeField, UFGroup("HeroSkinIcons"), FormerlySerializedAs("_HeroSkinIconsparent"), HideInInspector]
	protected Transform _HeroSkinIconsParent;

	[UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroSkinIconsviewFirst")]
	[SerializeField, UFGroup("HeroSkinIcons"), HideInInspector]
	protected bool _HeroSkinIconsViewFirst;

	[SerializeField, HideInInspector, FormerlySerializedAs("_CurentSelectSkinonlyWhenChanged"), UFGroup("CurentSelectSkin")]
	protected bool _CurentSelectSkinOnlyWhenChanged;

	[UFToggleGroup("Hero"), HideInInspector]
	public bool _BindHero = true;

	[UFToggleGroup("HeroSkinIcons"), HideInInspector]
	public bool _BindHeroSkinIcons = true;

	[UFToggleGroup("CurentSelectSkin"), HideInInspector]
	public bool _BindCurentSelectSkin = true;

	[UFToggleGroup("InitCommonModel"), HideInInspector]
	public bool _BindInitCommonModel = true;

	public SkinShopViewBase() {
	}

	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}

	public override System.Type ViewModelType {
		get {
			return typeof(SkinShopViewModel);
		}
	}

	public SkinShopViewModel SkinShop {
		get {
			return (SkinShopViewModel)ViewModelObject;
		}
	}

	protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model) {
		base.InitializeViewModel (model);
		SkinShopViewModel vm = (SkinShopViewModel) model;
		vm.Hero = this._Hero == null ? null : ViewService.FetchViewModel(this._Hero) as HeroAnimationViewModel;
		vm.CurentSelectSkin = this._CurentSelectSkin == null ? null : ViewService.FetchViewModel(this._CurentSelectSkin) as HeroSkinIconForSaleViewModel;
	}

	public override void Bind () {
		base.Bind ();
		if (_BindHero) {
			ViewBindings.BindProperty<HeroAnimationViewModel>(this, SkinShop.HeroProperty, HeroChanged, _HeroOnlyWhenChanged);
		}
		if (_BindHeroSkinIcons) {
			ViewBindings.BindToViewCollection(this, SkinShop.HeroSkinIcons, HeroSkinIconsCreateView, HeroSkinIconsAdded, HeroSkinIconsRemoved, this._HeroSkinIconsParent, this._HeroSkinIconsViewFirst);
		}
		if (_BindCurentSelectSkin) {
			ViewBindings.BindProperty<HeroSkinIconForSaleViewModel>(this, SkinShop.CurentSelectSkinProperty, CurentSelectSkinChanged, _CurentSelectSkinOnlyWhenChanged);
		}
		if (_BindInitCommonModel) {
			ViewBindings.BindCommandExecuted<InitCommonModelCommand>(this, SkinShop.InitCommonModel, InitCommonModelExecuted);
		}
	}

	public virtual void HeroChanged(HeroAnimationViewModel arg1) {
	}

	public virtual ViewBase HeroSkinIconsCreateView(ViewModel viewModel) {
		return base.InstantiateView (viewModel);
	}

	public virtual void HeroSkinIconsAdded(ViewBase view) {
	}

	public virtual void HeroSkinIconsRemoved(ViewBase view) {
	}

	public virtual void CurentSelectSkinChanged(HeroSkinIconForSaleViewModel arg1) {
	}

	public virtual void InitCommonModelExecuted(InitCommonModelCommand command) {
	}

	public virtual void ExecuteInitCommonModel() {
		SkinShop.InitCommonModel.OnNext(new InitCommonModelCommand() { Sender = this.SkinShop});
	}

	public virtual void ExecuteCloseCommonModel() {
		SkinShop.CloseCommonModel.OnNext(new CloseCommonModelCommand() { Sender = this.SkinShop});
	}
}
