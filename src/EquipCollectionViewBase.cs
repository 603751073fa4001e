/*
 * Backs an equipment collection screen. InitializeViewModel copies the Inspector's select
 * condition and sort direction into the view model and resolves CurrentEquip and CurrentCategory
 * from views assigned in the Inspector. Bind then wires nine subscriptions, each behind its own
 * _Bind flag: the Equips collection, the Categories view collection, three properties and four
 * commands. All handlers are empty virtuals for subclasses. The Execute methods raise the four
 * commands from code, and one overload carries a SortDirection argument.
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
    
    public class EquipCollectionViewBase : ViewBase {
        
        /// <summary>
        /// _CurrentEquip and _CurrentCategory hold views, not view models; the view models behind
        /// them are fetched at initialization.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public ViewBase _CurrentEquip;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public ViewBase _CurrentCategory;
        
        /// <summary>
        /// Copied unchanged into SelectCondition at initialization; unlike SortDirection, Bind has
        /// no subscription for it.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public EquipSelectCondition _SelectCondition;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public SortDirection _SortDirection;
        
        /// <summary>
        /// Each only-when-changed flag is passed as the option to its BindProperty call: this one
        /// for CurrentCategory, the next for CurrentEquip.
        /// </summary>
        [FormerlySerializedAs("_CurrentCategoryonlyWhenChanged")]
        [UFGroup("CurrentCategory")]
        [SerializeField]
        [HideInInspector]
        protected bool _CurrentCategoryOnlyWhenChanged;
        
        [SerializeField]
        [FormerlySerializedAs("_CurrentEquiponlyWhenChanged")]
        [UFGroup("CurrentEquip")]
        [HideInInspector]
        protected bool _CurrentEquipOnlyWhenChanged;
        
        [FormerlySerializedAs("_Categoriesparent")]
        [SerializeField]
        [UFGroup("Categories")]
        [HideInInspector]
        protected Transform _CategoriesParent;
        
        [SerializeField]
        [FormerlySerializedAs("_CategoriesviewFirst")]
        [UFGroup("Categories")]
        [HideInInspector]
        protected bool _CategoriesViewFirst;
        
        [FormerlySerializedAs("_SortDirectiononlyWhenChanged")]
        [UFGroup("SortDirection")]
        [SerializeField]
        [HideInInspector]
        protected bool _SortDirectionOnlyWhenChanged;
        
        /// <summary>
        /// These flags each remove one subscription from Bind when false; the handler for a
        /// disabled one is simply never called.
        /// </summary>
        [UFToggleGroup("Equips")]
        [HideInInspector]
        public bool _BindEquips = true;
        
        [UFToggleGroup("CurrentCategory")]
        [HideInInspector]
        public bool _BindCurrentCategory = true;
        
        [UFToggleGroup("FilterEquipCollection")]
        [HideInInspector]
        public bool _BindFilterEquipCollection = true;
        
        [UFToggleGroup("CurrentEquip")]
        [HideInInspector]
        public bool _BindCurrentEquip = true;
        
        [UFToggleGroup("Categories")]
        [HideInInspector]
        public bool _BindCategories = true;
        
        [UFToggleGroup("ReloadPageCollectionEquipDone")]
        [HideInInspector]
        public bool _BindReloadPageCollectionEquipDone = true;
        
        [UFToggleGroup("ChangeSortCollectionEquip")]
        [HideInInspector]
        public bool _BindChangeSortCollectionEquip = true;
        
        [UFToggleGroup("SortDirection")]
        [HideInInspector]
        public bool _BindSortDirection = true;
        
        [UFToggleGroup("ReloadPageCollectionEquip")]
        [HideInInspector]
        public bool _BindReloadPageCollectionEquip = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType {
            get {
                return typeof(EquipCollectionViewModel);
            }
        }
        
        public EquipCollectionViewModel EquipCollection {
            get {
                return ((EquipCollectionViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Base initialization runs first, and the four Inspector-derived values are assigned
        /// afterwards.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var castedModel = ((EquipCollectionViewModel)(model));
            // Either reference ends up null when its view is unset or when the fetched view model
            // is not of the expected type, because of the as-cast.
            castedModel.CurrentEquip = (_CurrentEquip == null ? null : ViewService.FetchViewModel(_CurrentEquip) as MasterEquipMiniViewModel);
            castedModel.CurrentCategory = (_CurrentCategory == null ? null : ViewService.FetchViewModel(_CurrentCategory) as EquipCategoryViewModel);
            castedModel.SelectCondition = this._SelectCondition;
            castedModel.SortDirection = this._SortDirection;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindEquips) {
                // Equips uses BindCollection, so no views are created for its items; EquipsOnAdd
                // and EquipsOnRemove receive the item view models themselves, unlike Categories
                // below.
                this.BindCollection<MasterEquipMiniViewModel>(EquipCollection.Equips, EquipsOnAdd, EquipsOnRemove);
            }
            if (this._BindCurrentCategory) {
                this.BindProperty<EquipCategoryViewModel>(EquipCollection.CurrentCategoryProperty, CurrentCategoryChanged, _CurrentCategoryOnlyWhenChanged);
            }
            if (this._BindFilterEquipCollection) {
                // Command subscriptions hand the command object to the ...Executed handler, so a
                // handler can read its Sender and, for ChangeSortCollectionEquip, its Argument.
                this.BindCommandExecuted<FilterEquipCollectionCommand>(EquipCollection.FilterEquipCollection, FilterEquipCollectionExecuted);
            }
            if (this._BindCurrentEquip) {
                this.BindProperty<MasterEquipMiniViewModel>(EquipCollection.CurrentEquipProperty, CurrentEquipChanged, _CurrentEquipOnlyWhenChanged);
            }
            if (this._BindCategories) {
                // Categories is a view collection: CategoriesCreateView builds a view per item,
                // _CategoriesParent and _CategoriesViewFirst are passed through, and
                // CategoriesAdded or CategoriesRemoved get the views.
                this.BindToViewCollection<EquipCategoryViewModel>(EquipCollection.Categories, CategoriesCreateView, CategoriesAdded, CategoriesRemoved, _CategoriesParent, _CategoriesViewFirst);
            }
            if (this._BindReloadPageCollectionEquipDone) {
                this.BindCommandExecuted<ReloadPageCollectionEquipDoneCommand>(EquipCollection.ReloadPageCollectionEquipDone, ReloadPageCollectionEquipDoneExecuted);
            }
            if (this._BindChangeSortCollectionEquip) {
                this.BindCommandExecuted<ChangeSortCollectionEquipCommand>(EquipCollection.ChangeSortCollectionEquip, ChangeSortCollectionEquipExecuted);
            }
            if (this._BindSortDirection) {
                this.BindProperty<SortDirection>(EquipCollection.SortDirectionProperty, SortDirectionChanged, _SortDirectionOnlyWhenChanged);
            }
            if (this._BindReloadPageCollectionEquip) {
                this.BindCommandExecuted<ReloadPageCollectionEquipCommand>(EquipCollection.ReloadPageCollectionEquip, ReloadPageCollectionEquipExecuted);
            }
        }
        
        public virtual void EquipsOnAdd(MasterEquipMiniViewModel arg1) {
        }
        
        public virtual void EquipsOnRemove(MasterEquipMiniViewModel arg1) {
        }
        
        public virtual void CurrentCategoryChanged(EquipCategoryViewModel arg1) {
        }
        
        public virtual void FilterEquipCollectionExecuted(FilterEquipCollectionCommand command) {
        }
        
        public virtual void CurrentEquipChanged(MasterEquipMiniViewModel arg1) {
        }
        
        /// <summary>
        /// The default creation only instantiates a view for the category model; override it to
        /// build category views differently.
        /// </summary>
        public virtual ViewBase CategoriesCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void CategoriesAdded(ViewBase view) {
        }
        
        public virtual void CategoriesRemoved(ViewBase view) {
        }
        
        public virtual void ReloadPageCollectionEquipDoneExecuted(ReloadPageCollectionEquipDoneCommand command) {
        }
        
        public virtual void ChangeSortCollectionEquipExecuted(ChangeSortCollectionEquipCommand command) {
        }
        
        public virtual void SortDirectionChanged(SortDirection arg1) {
        }
        
        public virtual void ReloadPageCollectionEquipExecuted(ReloadPageCollectionEquipCommand command) {
        }
        
        /// <summary>
        /// Each Execute method sends a new command stamped with this collection's view model as
        /// Sender into its command stream.
        /// </summary>
        public virtual void ExecuteFilterEquipCollection() {
            this.EquipCollection.FilterEquipCollection.OnNext(new FilterEquipCollectionCommand() {
                    Sender = EquipCollection,
            });
        }
        
        public virtual void ExecuteReloadPageCollectionEquipDone() {
            this.EquipCollection.ReloadPageCollectionEquipDone.OnNext(new ReloadPageCollectionEquipDoneCommand() {
                    Sender = EquipCollection,
            });
        }
        
        /// <summary>
        /// This parameterless form does not set Argument, so handlers cannot rely on a sort
        /// direction from it.
        /// </summary>
        public virtual void ExecuteChangeSortCollectionEquip() {
            this.EquipCollection.ChangeSortCollectionEquip.OnNext(new ChangeSortCollectionEquipCommand() {
                    Sender = EquipCollection,
            });
        }
        
        public virtual void ExecuteReloadPageCollectionEquip() {
            this.EquipCollection.ReloadPageCollectionEquip.OnNext(new ReloadPageCollectionEquipCommand() {
                    Sender = EquipCollection,
            });
        }
        
        /// <summary>
        /// Carries the requested SortDirection as the command's Argument; it goes to the same
        /// stream as the parameterless overload.
        /// </summary>
        public virtual void ExecuteChangeSortCollectionEquip(SortDirection arg) {
            this.EquipCollection.ChangeSortCollectionEquip.OnNext(new ChangeSortCollectionEquipCommand() {
                    Sender = EquipCollection,
                    Argument = arg,
            });
        }
    }
