/*
 * Drives a list of equipment to choose from. At initialization the view model's curentEquip is
 * resolved from another view set in the Inspector. Bind then follows changes to curentEquip and
 * mirrors the equipsList collection as child views. The three Execute methods push load-complete,
 * reload and confirm commands with the list's view model as sender. The empty virtual handlers
 * leave the reaction to subclasses.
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
    
    public class EquipChooseTicketListViewBase : ViewBase {
        
        /// <summary>
        /// Holds a view rather than a view model; InitializeViewModel reads the view model behind
        /// it.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public ViewBase _curentEquip;
        
        [SerializeField]
        [FormerlySerializedAs("_curentEquiponlyWhenChanged")]
        [UFGroup("curentEquip")]
        [HideInInspector]
        protected bool _curentEquipOnlyWhenChanged;
        
        [FormerlySerializedAs("_equipsListparent")]
        [SerializeField]
        [UFGroup("equipsList")]
        [HideInInspector]
        protected Transform _equipsListParent;
        
        [SerializeField]
        [FormerlySerializedAs("_equipsListviewFirst")]
        [UFGroup("equipsList")]
        [HideInInspector]
        protected bool _equipsListViewFirst;
        
        [UFToggleGroup("curentEquip")]
        [HideInInspector]
        public bool _BindcurentEquip = true;
        
        [UFToggleGroup("equipsList")]
        [HideInInspector]
        public bool _BindequipsList = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType {
            get {
                return typeof(EquipChooseTicketListViewModel);
            }
        }
        
        public EquipChooseTicketListViewModel EquipChooseTicketList {
            get {
                return ((EquipChooseTicketListViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var castedModel = ((EquipChooseTicketListViewModel)(model));
            // An unset field gives null, and the as-cast also gives null when the fetched view
            // model is not an EquipViewModel, so curentEquip can start empty either way.
            castedModel.curentEquip = (_curentEquip == null ? null : ViewService.FetchViewModel(_curentEquip) as EquipViewModel);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindcurentEquip) {
                this.BindProperty<EquipViewModel>(EquipChooseTicketList.curentEquipProperty, curentEquipChanged, _curentEquipOnlyWhenChanged);
            }
            if (this._BindequipsList) {
                // Views for equipsList items are built by equipsListCreateView, with
                // _equipsListParent and _equipsListViewFirst passed through unchanged;
                // equipsListAdded and equipsListRemoved receive those views as items come and go.
                this.BindToViewCollection<EquipViewModel>(EquipChooseTicketList.equipsList, equipsListCreateView, equipsListAdded, equipsListRemoved, _equipsListParent, _equipsListViewFirst);
            }
        }
        
        public virtual void curentEquipChanged(EquipViewModel arg1) {
        }
        
        /// <summary>
        /// The default creation only instantiates a view for the given item model; override it to
        /// build item views differently.
        /// </summary>
        public virtual ViewBase equipsListCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void equipsListAdded(ViewBase view) {
        }
        
        public virtual void equipsListRemoved(ViewBase view) {
        }
        
        /// <summary>
        /// Each Execute method builds a fresh command whose Sender is this list's view model and
        /// pushes it into the matching command stream; none of them sets an Argument.
        /// </summary>
        public virtual void ExecuteOnLoadEquipComplete() {
            this.EquipChooseTicketList.OnLoadEquipComplete.OnNext(new OnLoadEquipCompleteCommand() {
                    Sender = EquipChooseTicketList,
            });
        }
        
        public virtual void ExecuteReloadEquipTicketList() {
            this.EquipChooseTicketList.ReloadEquipTicketList.OnNext(new ReloadEquipTicketListCommand() {
                    Sender = EquipChooseTicketList,
            });
        }
        
        public virtual void ExecuteConfirmChooseEquip() {
            this.EquipChooseTicketList.ConfirmChooseEquip.OnNext(new ConfirmChooseEquipCommand() {
                    Sender = EquipChooseTicketList,
            });
        }
    }
