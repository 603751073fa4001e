/*
 * Builds the UI view for the hero level-up screen on top of StrengthenCommonView and connects it
 * to a HeroLevelUpViewModel. No child view models are copied in at initialization. Bind watches
 * the MaterialList collection twice: once with item-level add and remove callbacks, once by
 * creating a child view per item under a configured parent. It also wires the tab and level-up
 * buttons to commands and sends several command executions to empty virtual handlers for a
 * subclass. Two Execute methods fire the level-up and show-result commands from code.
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
    public class HeroLevelUpViewBase : StrengthenCommonView {
        
        #region Serialized Bound Elements
        
        /// <summary>
        /// The parent transform and view-first flag go unchanged into BindToViewCollection for
        /// MaterialList.
        /// </summary>
        [SerializeField,HideInInspector,UFGroup("MaterialList"),FormerlySerializedAs("_MaterialListparent")]
        protected Transform _MaterialListParent;
        [FormerlySerializedAs("_MaterialListviewFirst"), UFGroup("MaterialList"), SerializeField,HideInInspector]
        protected bool _MaterialListViewFirst;
        
        #endregion
        
        #region Serialized Event Properties
        
        /// <summary>
        /// Tab and level-up buttons, each linked to its command in Bind while its toggle is on.
        /// </summary>
        [SerializeField,HideInInspector,UFGroup("OnBaseTab"),FormerlySerializedAs("_OnBaseTabbutton")]
        protected Button _OnBaseTabButton;
        [SerializeField,HideInInspector,UFGroup("OnMaterialTab"),FormerlySerializedAs("_OnMaterialTabbutton")]
        protected Button _OnMaterialTabButton;
        [SerializeField,HideInInspector,UFGroup("OnLevelUp"),FormerlySerializedAs("_OnLevelUpbutton")]
        protected Button _OnLevelUpButton;
        
        #endregion
        
        #region Toggle Bindings
        
        /// <summary>
        /// _BindMaterialList gates both collection bindings, and _BindOnBaseTab and
        /// _BindOnMaterialTab each gate a button link and an executed handler. OnAddMaterial and
        /// OnRemoveMaterial have handlers only, with no button.
        /// </summary>
        [UFToggleGroup("MaterialList"), HideInInspector]
        public bool _BindMaterialList = true;
        [UFToggleGroup("OnBaseTab"), HideInInspector]
        public bool _BindOnBaseTab = true;
        [UFToggleGroup("OnMaterialTab"), HideInInspector]
        public bool _BindOnMaterialTab = true;
        [UFToggleGroup("OnLevelUp"), HideInInspector]
        public bool _BindOnLevelUp = true;
        [UFToggleGroup("OnAddMaterial"), HideInInspector]
        public bool _BindOnAddMaterial = true;
        [UFToggleGroup("OnRemoveMaterial"), HideInInspector]
        public bool _BindOnRemoveMaterial = true;
        [UFToggleGroup("OnLoadBaseAnimation"), HideInInspector]
        public bool _BindOnLoadBaseAnimation = true;
        [UFToggleGroup("OnLoadMaterialAnimation"), HideInInspector]
        public bool _BindOnLoadMaterialAnimation = true;
        #endregion

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(HeroLevelUpViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast of ViewModelObject: a view model of another type throws
        /// InvalidCastException, and Bind relies on it being assigned.
        /// </summary>
        public HeroLevelUpViewModel HeroLevelUp {
            get {
                return (HeroLevelUpViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Only calls the base; this view has no child-view references to copy into the view model.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            // The first binding reports raw HeroIconViewModel items to MaterialListOnAdd and
            // MaterialListOnRemove. The second builds a view per item through
            // MaterialListCreateView and reports those views to MaterialListAdded and
            // MaterialListRemoved.
            if (_BindMaterialList) {
                this.BindCollection(HeroLevelUp.MaterialList, MaterialListOnAdd, MaterialListOnRemove);
            }
            if (_BindMaterialList) {
                this.BindToViewCollection(HeroLevelUp.MaterialList, MaterialListCreateView, MaterialListAdded, MaterialListRemoved, _MaterialListParent, _MaterialListViewFirst);
            }
            if (_BindOnBaseTab) {
                this.BindButtonToCommand(_OnBaseTabButton, HeroLevelUp.OnBaseTab);
            }
            if (_BindOnMaterialTab) {
                this.BindButtonToCommand(_OnMaterialTabButton, HeroLevelUp.OnMaterialTab);
            }
            if (_BindOnBaseTab) {
                this.BindCommandExecuted(HeroLevelUp.OnBaseTab, OnBaseTabExecuted);
            }
            if (_BindOnMaterialTab) {
                this.BindCommandExecuted(HeroLevelUp.OnMaterialTab, OnMaterialTabExecuted);
            }
            // The level-up button gets only a button-to-command binding; no executed handler is
            // attached for OnLevelUp.
            if (_BindOnLevelUp) {
                this.BindButtonToCommand(_OnLevelUpButton, HeroLevelUp.OnLevelUp);
            }
            if (_BindOnAddMaterial) {
                this.BindCommandExecuted(HeroLevelUp.OnAddMaterial, OnAddMaterialExecuted);
            }
            if (_BindOnRemoveMaterial) {
                this.BindCommandExecuted(HeroLevelUp.OnRemoveMaterial, OnRemoveMaterialExecuted);
            }
            if (_BindOnLoadBaseAnimation) {
                this.BindCommandExecuted(HeroLevelUp.OnLoadBaseAnimation, OnLoadBaseAnimationExecuted);
            }
            if (_BindOnLoadMaterialAnimation) {
                this.BindCommandExecuted(HeroLevelUp.OnLoadMaterialAnimation, OnLoadMaterialAnimationExecuted);
            }
        }

        /// <summary>
        /// The empty collection and command handlers below run only while their bindings are active
        /// and are meant for a subclass to override.
        /// </summary>
        public virtual void MaterialListOnAdd(HeroIconViewModel arg1)
        {
            
        }
        public virtual void MaterialListOnRemove(HeroIconViewModel arg1)
        {
            
        }
        /// <summary>
        /// The default factory delegates to base.InstantiateView; override it to choose another
        /// view per material.
        /// </summary>
        public virtual ViewBase MaterialListCreateView(ViewModel viewModel)
        {
            return base.InstantiateView(viewModel);
        }
            
        public virtual void MaterialListAdded(ViewBase view)
        {
                
        }
        public virtual void MaterialListRemoved(ViewBase view)
        {
                
        }

        public virtual void OnBaseTabExecuted(OnBaseTabCommand command)
        {
            
        }

        public virtual void OnMaterialTabExecuted(OnMaterialTabCommand command)
        {
            
        }

        public virtual void OnAddMaterialExecuted(OnAddMaterialCommand command)
        {
            
        }

        public virtual void OnRemoveMaterialExecuted(OnRemoveMaterialCommand command)
        {
            
        }

        public virtual void OnLoadBaseAnimationExecuted(OnLoadBaseAnimationCommand command)
        {
            
        }

        public virtual void OnLoadMaterialAnimationExecuted(OnLoadMaterialAnimationCommand command)
        {
            
        }

        /// <summary>
        /// Bind never wires OnShowLevelUpResult, so this method is how code here can push that
        /// command; it sends a new command with Sender set to this view's model.
        /// </summary>
        public virtual void ExecuteOnShowLevelUpResult()
        {
            HeroLevelUp.OnShowLevelUpResult.OnNext(new OnShowLevelUpResultCommand () {Sender = HeroLevelUp});
        }

        /// <summary>
        /// Pushes a new OnLevelUpCommand into the command that the level-up button is also bound
        /// to.
        /// </summary>
        public virtual void ExecuteOnLevelUp()
        {
            HeroLevelUp.OnLevelUp.OnNext(new OnLevelUpCommand () {Sender = HeroLevelUp});
        }
    }
