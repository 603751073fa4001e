/*
 * Builds the UI view for the hero fusion screen on top of StrengthenCommonView and connects it to
 * a HeroFusionViewModel. InitializeViewModel fills the view model's four material-hero properties
 * from the view models of four referenced child views. Bind links the fusion button to its command
 * and sends changes of those four properties to virtual handlers, each gated by an inspector
 * toggle. ExecuteOnFusion fires the fusion command from code.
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
    public class HeroFusionViewBase : StrengthenCommonView {
        
        #region Serialized Bindable Properties
       
        /// <summary>
        /// Material slots 1 and 2 each have a hero and a hero-view reference. InitializeViewModel
        /// reads all four, and a reference left empty sets its property to null.
        /// </summary>
        [SerializeField,HideInInspector]
        [UFGroup("View Model Properties")]
        public ViewBase _Material2Hero;
 
        [UFGroup("View Model Properties")]
        [SerializeField,HideInInspector]
        public ViewBase _Material1HeroView;
 
        [SerializeField,HideInInspector]
        [UFGroup("View Model Properties")]
        public ViewBase _Material1Hero;
 
        [SerializeField,HideInInspector]
        [UFGroup("View Model Properties")]
        public ViewBase _Material2HeroView;
 
        
        #endregion
        
        #region Serialized Event Properties
        
        /// <summary>
        /// Linked to HeroFusion.OnFusion in Bind when _BindOnFusion is true; no executed handler is
        /// attached for this command.
        /// </summary>
        [SerializeField,HideInInspector,UFGroup("OnFusion"),FormerlySerializedAs("_OnFusionbutton")]
        protected Button _OnFusionButton;
        
        #endregion
        
        #region Serialized Bound Elements
        
        /// <summary>
        /// Each flag is passed as the third argument of BindProperty for the property it is named
        /// after.
        /// </summary>
        [FormerlySerializedAs("_Material2HeroViewonlyWhenChanged"), UFGroup("Material2HeroView"), SerializeField,HideInInspector]
        protected bool _Material2HeroViewOnlyWhenChanged;
        [FormerlySerializedAs("_Material2HeroonlyWhenChanged"), SerializeField,HideInInspector,UFGroup("Material2Hero")]
        protected bool _Material2HeroOnlyWhenChanged;
        [SerializeField,HideInInspector,UFGroup("Material1Hero"),FormerlySerializedAs("_Material1HeroonlyWhenChanged")]
        protected bool _Material1HeroOnlyWhenChanged;
        [FormerlySerializedAs("_Material1HeroViewonlyWhenChanged"), UFGroup("Material1HeroView"), SerializeField,HideInInspector]
        protected bool _Material1HeroViewOnlyWhenChanged;

        #endregion
        
        #region Toggle Bindings
        
        /// <summary>
        /// Each toggle removes exactly one binding from Bind when set false.
        /// </summary>
        [UFToggleGroup("OnFusion"), HideInInspector]
        public bool _BindOnFusion = true;
        [UFToggleGroup("Material2HeroView"), HideInInspector]
        public bool _BindMaterial2HeroView = true;
        [UFToggleGroup("Material2Hero"), HideInInspector]
        public bool _BindMaterial2Hero = true;
        [UFToggleGroup("Material1Hero"), HideInInspector]
        public bool _BindMaterial1Hero = true;
        [UFToggleGroup("Material1HeroView"), HideInInspector]
        public bool _BindMaterial1HeroView = true;
        #endregion

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(HeroFusionViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast of ViewModelObject, so a view model of another type throws
        /// InvalidCastException. Bind dereferences it, so it needs an assigned view model.
        /// </summary>
        public HeroFusionViewModel HeroFusion {
            get {
                return (HeroFusionViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// The as cast turns a fetched model that is not a HeroIconViewModel into null instead of
        /// an exception.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var heroFusion = (HeroFusionViewModel)model;
            heroFusion.Material2Hero = _Material2Hero == null ? null : ViewService.FetchViewModel(_Material2Hero) as HeroIconViewModel;
            heroFusion.Material1HeroView = _Material1HeroView == null ? null : ViewService.FetchViewModel(_Material1HeroView) as HeroIconViewModel;
            heroFusion.Material1Hero = _Material1Hero == null ? null : ViewService.FetchViewModel(_Material1Hero) as HeroIconViewModel;
            heroFusion.Material2HeroView = _Material2HeroView == null ? null : ViewService.FetchViewModel(_Material2HeroView) as HeroIconViewModel;
        }
        
        /// <summary>
        /// base.Bind runs first, then the fusion button and the four property bindings, each
        /// skipped when its toggle is off.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindOnFusion) {
                this.BindButtonToCommand(_OnFusionButton, HeroFusion.OnFusion);
            }
            if (_BindMaterial2HeroView) {
                this.BindProperty(HeroFusion.Material2HeroViewProperty, Material2HeroViewChanged, _Material2HeroViewOnlyWhenChanged);
            }
            if (_BindMaterial2Hero) {
                this.BindProperty(HeroFusion.Material2HeroProperty, Material2HeroChanged, _Material2HeroOnlyWhenChanged);
            }
            if (_BindMaterial1Hero) {
                this.BindProperty(HeroFusion.Material1HeroProperty, Material1HeroChanged, _Material1HeroOnlyWhenChanged);
            }
            if (_BindMaterial1HeroView) {
                this.BindProperty(HeroFusion.Material1HeroViewProperty, Material1HeroViewChanged, _Material1HeroViewOnlyWhenChanged);
            }
        }

        /// <summary>
        /// The four empty change handlers are overridden by a subclass to refresh the matching
        /// material slot.
        /// </summary>
        public virtual void Material2HeroViewChanged(HeroIconViewModel arg1)
        {
            
        }

        public virtual void Material2HeroChanged(HeroIconViewModel arg1)
        {
            
        }

        public virtual void Material1HeroChanged(HeroIconViewModel arg1)
        {
            
        }

        public virtual void Material1HeroViewChanged(HeroIconViewModel arg1)
        {
            
        }

        /// <summary>
        /// Sends a new OnFusionCommand with Sender set to this view's model, the same command the
        /// fusion button triggers.
        /// </summary>
        public virtual void ExecuteOnFusion()
        {
            HeroFusion.OnFusion.OnNext(new OnFusionCommand () {Sender = HeroFusion});
        }
    }
