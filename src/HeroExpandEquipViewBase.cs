/*
 * Builds the UI view for the hero expand-equip screen on top of StrengthenCommonView and connects
 * it to a HeroExpandEquipViewModel. Inspector-set fields hold references to other views, buttons,
 * a collection parent and per-binding toggles. InitializeViewModel copies the view models of the
 * referenced child views into the screen's view model. Bind then wires buttons to commands,
 * command executions to handlers, property changes to handlers and the Rainbows collection to
 * child views. The empty virtual handlers are hooks for a subclass, and ExecuteOnHeroExpandEquip
 * lets code fire the expand command directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;

// This class is generated. Any modifications to this class will be automatically overwritten.
    public class HeroExpandEquipViewBase : StrengthenCommonView {
        
        #region Serialized Bindable Properties
       
        /// <summary>
        /// These three view references are read only by InitializeViewModel, which copies each
        /// one's view model into the matching property; a field left unset makes that property
        /// null.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField,HideInInspector]
        public ViewBase _RainbowPrice;
 
        [UFGroup("View Model Properties")]
        [SerializeField,HideInInspector]
        public ViewBase _MaterialHeroView;
 
        [UFGroup("View Model Properties")]
        [SerializeField,HideInInspector]
        public ViewBase _MaterialHero;
 
        
        #endregion
        
        #region Serialized Event Properties
        
        /// <summary>
        /// Wired to the OnMaterialTab command in Bind, and only while _BindOnMaterialTab is true.
        /// </summary>
        [UFGroup("OnMaterialTab"), SerializeField,HideInInspector,FormerlySerializedAs("_OnMaterialTabbutton")]
        protected Button _OnMaterialTabButton;
        
        #endregion
        
        #region Serialized Event Properties
        
        [UFGroup("OnBaseTab"), SerializeField,HideInInspector,FormerlySerializedAs("_OnBaseTabbutton")]
        protected Button _OnBaseTabButton;
        
        #endregion
        
        #region Serialized Bound Elements
        
        /// <summary>
        /// Passed as the last argument of BindProperty for RainbowPrice; the other OnlyWhenChanged
        /// flags are used the same way for their own properties.
        /// </summary>
        [UFGroup("RainbowPrice"), FormerlySerializedAs("_RainbowPriceonlyWhenChanged"), SerializeField,HideInInspector]
        protected bool _RainbowPriceOnlyWhenChanged;
        [SerializeField,HideInInspector,FormerlySerializedAs("_MaterialHeroonlyWhenChanged"),UFGroup("MaterialHero")]
        protected bool _MaterialHeroOnlyWhenChanged;
        /// <summary>
        /// Both Rainbows settings go unchanged into BindToViewCollection as the parent transform
        /// and the view-first flag.
        /// </summary>
        [FormerlySerializedAs("_Rainbowsparent"), SerializeField,HideInInspector,UFGroup("Rainbows")]
        protected Transform _RainbowsParent;
        [UFGroup("Rainbows"), FormerlySerializedAs("_RainbowsviewFirst"), SerializeField,HideInInspector]
        protected bool _RainbowsViewFirst;
        [SerializeField,HideInInspector,FormerlySerializedAs("_MaterialHeroViewonlyWhenChanged"),UFGroup("MaterialHeroView")]
        protected bool _MaterialHeroViewOnlyWhenChanged;

        #endregion
        
        #region Serialized Event Properties
        
        /// <summary>
        /// The expand button gets only a button-to-command binding; Bind attaches no executed
        /// handler for OnHeroExpandEquip.
        /// </summary>
        [UFGroup("OnHeroExpandEquip"), SerializeField,HideInInspector,FormerlySerializedAs("_OnHeroExpandEquipbutton")]
        protected Button _OnHeroExpandEquipButton;
        
        #endregion
        
        #region Toggle Bindings
        
        /// <summary>
        /// Each toggle gates one or more blocks in Bind. For example, _BindOnMaterialTab controls
        /// both the button link and the OnMaterialTabExecuted handler, so turning it off removes
        /// both.
        /// </summary>
        [UFToggleGroup("OnMaterialTab"), HideInInspector]
        public bool _BindOnMaterialTab = true;
        [UFToggleGroup("OnLoadMaterialAnimation"), HideInInspector]
        public bool _BindOnLoadMaterialAnimation = true;
        [UFToggleGroup("OnBaseTab"), HideInInspector]
        public bool _BindOnBaseTab = true;
        [UFToggleGroup("OnLoadBaseAnimation"), HideInInspector]
        public bool _BindOnLoadBaseAnimation = true;
        [UFToggleGroup("RainbowPrice"), HideInInspector]
        public bool _BindRainbowPrice = true;
        [UFToggleGroup("OnAddMaterial"), HideInInspector]
        public bool _BindOnAddMaterial = true;
        [UFToggleGroup("MaterialHero"), HideInInspector]
        public bool _BindMaterialHero = true;
        [UFToggleGroup("Rainbows"), HideInInspector]
        public bool _BindRainbows = true;
        [UFToggleGroup("MaterialHeroView"), HideInInspector]
        public bool _BindMaterialHeroView = true;
        [UFToggleGroup("OnHeroExpandEquip"), HideInInspector]
        public bool _BindOnHeroExpandEquip = true;
        #endregion

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// InitializeViewModel and the HeroExpandEquip accessor both cast to this type, so the
        /// assigned view model must be a HeroExpandEquipViewModel.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(HeroExpandEquipViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast of ViewModelObject: null gives null, and any other view model type throws
        /// InvalidCastException. Bind reads commands through this accessor, so a view model must
        /// already be assigned when Bind runs.
        /// </summary>
        public HeroExpandEquipViewModel HeroExpandEquip {
            get {
                return (HeroExpandEquipViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Calls the base first, then fetches each referenced view's model. Because of the as cast,
        /// a fetched model of the wrong type becomes null rather than throwing: RainbowPrice must
        /// be a MaterialViewModel and the two hero properties HeroIconViewModel.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var heroExpandEquip = (HeroExpandEquipViewModel)model;
            heroExpandEquip.RainbowPrice = _RainbowPrice == null ? null : ViewService.FetchViewModel(_RainbowPrice) as MaterialViewModel;
            heroExpandEquip.MaterialHeroView = _MaterialHeroView == null ? null : ViewService.FetchViewModel(_MaterialHeroView) as HeroIconViewModel;
            heroExpandEquip.MaterialHero = _MaterialHero == null ? null : ViewService.FetchViewModel(_MaterialHero) as HeroIconViewModel;
        }
        
        /// <summary>
        /// base.Bind runs before this view's own bindings. Each block below is skipped when its
        /// toggle is false.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindOnMaterialTab) {
                this.BindButtonToCommand(_OnMaterialTabButton, HeroExpandEquip.OnMaterialTab);
            }
            if (_BindOnLoadMaterialAnimation) {
                this.BindCommandExecuted(HeroExpandEquip.OnLoadMaterialAnimation, OnLoadMaterialAnimationExecuted);
            }
            if (_BindOnBaseTab) {
                this.BindCommandExecuted(HeroExpandEquip.OnBaseTab, OnBaseTabExecuted);
            }
            if (_BindOnLoadBaseAnimation) {
                this.BindCommandExecuted(HeroExpandEquip.OnLoadBaseAnimation, OnLoadBaseAnimationExecuted);
            }
            if (_BindOnBaseTab) {
                this.BindButtonToCommand(_OnBaseTabButton, HeroExpandEquip.OnBaseTab);
            }
            if (_BindOnMaterialTab) {
                this.BindCommandExecuted(HeroExpandEquip.OnMaterialTab, OnMaterialTabExecuted);
            }
            if (_BindRainbowPrice) {
                this.BindProperty(HeroExpandEquip.RainbowPriceProperty, RainbowPriceChanged, _RainbowPriceOnlyWhenChanged);
            }
            if (_BindOnAddMaterial) {
                this.BindCommandExecuted(HeroExpandEquip.OnAddMaterial, OnAddMaterialExecuted);
            }
            if (_BindMaterialHero) {
                this.BindProperty(HeroExpandEquip.MaterialHeroProperty, MaterialHeroChanged, _MaterialHeroOnlyWhenChanged);
            }
            if (_BindRainbows) {
                // Each Rainbows item gets a view from RainbowsCreateView, and additions and
                // removals are reported to RainbowsAdded and RainbowsRemoved.
                this.BindToViewCollection(HeroExpandEquip.Rainbows, RainbowsCreateView, RainbowsAdded, RainbowsRemoved, _RainbowsParent, _RainbowsViewFirst);
            }
            if (_BindMaterialHeroView) {
                this.BindProperty(HeroExpandEquip.MaterialHeroViewProperty, MaterialHeroViewChanged, _MaterialHeroViewOnlyWhenChanged);
            }
            if (_BindOnHeroExpandEquip) {
                this.BindButtonToCommand(_OnHeroExpandEquipButton, HeroExpandEquip.OnHeroExpandEquip);
            }
        }

        /// <summary>
        /// This and the other empty virtual handlers do nothing here; they are called only while
        /// their toggle left the binding in place, and a subclass overrides them to react.
        /// </summary>
        public virtual void OnLoadMaterialAnimationExecuted(OnLoadMaterialAnimationCommand command)
        {
            
        }

        public virtual void OnBaseTabExecuted(OnBaseTabCommand command)
        {
            
        }

        public virtual void OnLoadBaseAnimationExecuted(OnLoadBaseAnimationCommand command)
        {
            
        }

        public virtual void OnMaterialTabExecuted(OnMaterialTabCommand command)
        {
            
        }

        public virtual void RainbowPriceChanged(MaterialViewModel arg1)
        {
            
        }

        public virtual void OnAddMaterialExecuted(OnAddMaterialCommand command)
        {
            
        }

        public virtual void MaterialHeroChanged(HeroIconViewModel arg1)
        {
            
        }
        /// <summary>
        /// The default factory hands the item's view model to base.InstantiateView; override it to
        /// choose another view per item.
        /// </summary>
        public virtual ViewBase RainbowsCreateView(ViewModel viewModel)
        {
            return base.InstantiateView(viewModel);
        }
            
        public virtual void RainbowsAdded(ViewBase view)
        {
                
        }
        public virtual void RainbowsRemoved(ViewBase view)
        {
                
        }

        public virtual void MaterialHeroViewChanged(HeroIconViewModel arg1)
        {
            
        }

        /// <summary>
        /// Pushes a new OnHeroExpandEquipCommand into the same command the expand button is bound
        /// to, with Sender set to this view's model.
        /// </summary>
        public virtual void ExecuteOnHeroExpandEquip()
        {
            HeroExpandEquip.OnHeroExpandEquip.OnNext(new OnHeroExpandEquipCommand () {Sender = HeroExpandEquip});
        }
    }
