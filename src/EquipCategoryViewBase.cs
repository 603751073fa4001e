/*
 * Backs an equip category element in the uFrame MVVM layer. Inspector-serialized values seed the
 * view model once in InitializeViewModel. Bind then connects a UI button to the
 * SelectThisEquipCategory command and subscribes the Master and IsSelect properties to overridable
 * change handlers, each step gated by its own _Bind flag. The handlers here are empty, so a
 * subclass supplies what the view shows. ExecuteSelectThisEquipCategory lets code raise the same
 * command the button raises.
 */
using Pathfinding;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using System;
    
    // ReSharper disable once CheckNamespace
    
    public class EquipCategoryViewBase : ViewBase {
        
        /// <summary>
        /// Hidden from the Inspector but still serialized; its stored value becomes the view
        /// model's IsSelect when the model is initialized.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsSelect;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public MasterEquipCategory _Master;
        
        /// <summary>
        /// The FormerlySerializedAs name lets saved scenes and prefabs that used the older
        /// lowercase field name still load their button reference.
        /// </summary>
        [FormerlySerializedAs("_SelectThisEquipCategorybutton")]
        [UFGroup("SelectThisEquipCategory")]
        [SerializeField]
        [HideInInspector]
        protected UnityEngine.UI.Button _SelectThisEquipCategoryButton;
        
        [FormerlySerializedAs("_MasteronlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("Master")]
        protected bool _MasterOnlyWhenChanged;
        
        [FormerlySerializedAs("_IsSelectonlyWhenChanged")]
        [SerializeField]
        [UFGroup("IsSelect")]
        [HideInInspector]
        protected bool _IsSelectOnlyWhenChanged;
        
        /// <summary>
        /// When any of these _Bind flags is false, Bind skips that subscription entirely, so the
        /// matching handler is never called.
        /// </summary>
        [UFToggleGroup("SelectThisEquipCategory")]
        [HideInInspector]
        public bool _BindSelectThisEquipCategory = true;
        
        [UFToggleGroup("Master")]
        [HideInInspector]
        public bool _BindMaster = true;
        
        [UFToggleGroup("IsSelect")]
        [HideInInspector]
        public bool _BindIsSelect = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType {
            get {
                return typeof(EquipCategoryViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast: it throws InvalidCastException if the attached view model is another type,
        /// and it returns null while none is attached.
        /// </summary>
        public EquipCategoryViewModel EquipCategory {
            get {
                return ((EquipCategoryViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Base initialization runs first, and the Inspector values for IsSelect and Master are
        /// written to the model after it.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var castedModel = ((EquipCategoryViewModel)(model));
            castedModel.IsSelect = this._IsSelect;
            castedModel.Master = this._Master;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindSelectThisEquipCategory) {
                this.BindButtonToCommand<SelectThisEquipCategoryCommand>(this._SelectThisEquipCategoryButton, EquipCategory.SelectThisEquipCategory);
            }
            if (this._BindMaster) {
                // The only-when-changed flag is handed straight to BindProperty as the option for
                // this subscription.
                this.BindProperty<MasterEquipCategory>(EquipCategory.MasterProperty, MasterChanged, _MasterOnlyWhenChanged);
            }
            if (this._BindIsSelect) {
                this.BindProperty<bool>(EquipCategory.IsSelectProperty, IsSelectChanged, _IsSelectOnlyWhenChanged);
            }
        }
        
        public virtual void MasterChanged(MasterEquipCategory arg1) {
        }
        
        public virtual void IsSelectChanged(bool arg1) {
        }
        
        /// <summary>
        /// Sender is set to this view's own view model, so a handler can tell which category raised
        /// the selection.
        /// </summary>
        public virtual void ExecuteSelectThisEquipCategory() {
            this.EquipCategory.SelectThisEquipCategory.OnNext(new SelectThisEquipCategoryCommand() {
                    Sender = EquipCategory,
            });
        }
    }
