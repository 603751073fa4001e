/*
 * Extends EquipView with slot data. InitializeViewModel copies the Inspector's Slot, SlotType and
 * TypeEquip into the view model and resolves Hero from a view assigned in the Inspector. Bind adds
 * property subscriptions for TypeEquip, Hero and SlotType and a command subscription for
 * ChangeHeroInEquip, each skippable through its _Bind flag. Slot gets no subscription and is only
 * set at initialization. The Execute methods raise ChangeHeroInEquip, TakeOff and
 * ChooseEquipForHero with this view model as sender.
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
    
    public class EquipInHeroViewBase : EquipView {
        
        /// <summary>
        /// Copied as is into Slot at initialization; no range check is made, so any integer stored
        /// here reaches the model.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _Slot;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public EquipInHeroType _SlotType;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public EquipSlotType _TypeEquip;
        
        /// <summary>
        /// Holds a view; the view model behind it is kept only if it is a HeroIconViewModel,
        /// otherwise Hero starts null.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public ViewBase _Hero;
        
        /// <summary>
        /// The only-when-changed flags are passed to their BindProperty calls: this one for
        /// TypeEquip, then Hero, then SlotType.
        /// </summary>
        [HideInInspector]
        [FormerlySerializedAs("_TypeEquiponlyWhenChanged")]
        [SerializeField]
        [UFGroup("TypeEquip")]
        protected bool _TypeEquipOnlyWhenChanged;
        
        [SerializeField]
        [FormerlySerializedAs("_HeroonlyWhenChanged")]
        [UFGroup("Hero")]
        [HideInInspector]
        protected bool _HeroOnlyWhenChanged;
        
        [SerializeField]
        [UFGroup("SlotType")]
        [FormerlySerializedAs("_SlotTypeonlyWhenChanged")]
        [HideInInspector]
        protected bool _SlotTypeOnlyWhenChanged;
        
        [UFToggleGroup("TypeEquip")]
        [HideInInspector]
        public bool _BindTypeEquip = true;
        
        /// <summary>
        /// When false, ChangeHeroInEquipExecuted is not subscribed, though the Execute methods can
        /// still push ChangeHeroInEquip commands.
        /// </summary>
        [UFToggleGroup("ChangeHeroInEquip")]
        [HideInInspector]
        public bool _BindChangeHeroInEquip = true;
        
        [HideInInspector]
        [UFToggleGroup("Hero")]
        public bool _BindHero = true;
        
        [UFToggleGroup("SlotType")]
        [HideInInspector]
        public bool _BindSlotType = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType {
            get {
                return typeof(EquipInHeroViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast: it throws if the attached model is not an EquipInHeroViewModel, and returns
        /// null while none is attached.
        /// </summary>
        public EquipInHeroViewModel EquipInHero {
            get {
                return ((EquipInHeroViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Base initialization runs first, and the slot values and Hero are then written over the
        /// model.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var castedModel = ((EquipInHeroViewModel)(model));
            castedModel.Slot = this._Slot;
            castedModel.SlotType = this._SlotType;
            castedModel.TypeEquip = this._TypeEquip;
            // An unset _Hero gives null without calling FetchViewModel at all.
            castedModel.Hero = (_Hero == null ? null : ViewService.FetchViewModel(_Hero) as HeroIconViewModel);
        }
        
        /// <summary>
        /// base.Bind runs first, so EquipView's bindings are in place before the slot-specific
        /// ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindTypeEquip) {
                this.BindProperty<EquipSlotType>(EquipInHero.TypeEquipProperty, TypeEquipChanged, _TypeEquipOnlyWhenChanged);
            }
            if (this._BindChangeHeroInEquip) {
                this.BindCommandExecuted<ChangeHeroInEquipCommand>(EquipInHero.ChangeHeroInEquip, ChangeHeroInEquipExecuted);
            }
            if (this._BindHero) {
                this.BindProperty<HeroIconViewModel>(EquipInHero.HeroProperty, HeroChanged, _HeroOnlyWhenChanged);
            }
            if (this._BindSlotType) {
                this.BindProperty<EquipInHeroType>(EquipInHero.SlotTypeProperty, SlotTypeChanged, _SlotTypeOnlyWhenChanged);
            }
        }
        
        public virtual void TypeEquipChanged(EquipSlotType arg1) {
        }
        
        /// <summary>
        /// When bound, this handler receives commands from both ExecuteChangeHeroInEquip overloads,
        /// so Argument may or may not have been set.
        /// </summary>
        public virtual void ChangeHeroInEquipExecuted(ChangeHeroInEquipCommand command) {
        }
        
        public virtual void HeroChanged(HeroIconViewModel arg1) {
        }
        
        public virtual void SlotTypeChanged(EquipInHeroType arg1) {
        }
        
        public virtual void ExecuteChangeHeroInEquip() {
            this.EquipInHero.ChangeHeroInEquip.OnNext(new ChangeHeroInEquipCommand() {
                    Sender = EquipInHero,
            });
        }
        
        /// <summary>
        /// TakeOff and ChooseEquipForHero are raised here, but this class binds no handler for
        /// either.
        /// </summary>
        public virtual void ExecuteTakeOff() {
            this.EquipInHero.TakeOff.OnNext(new TakeOffCommand() {
                    Sender = EquipInHero,
            });
        }
        
        public virtual void ExecuteChooseEquipForHero() {
            this.EquipInHero.ChooseEquipForHero.OnNext(new ChooseEquipForHeroCommand() {
                    Sender = EquipInHero,
            });
        }
        
        /// <summary>
        /// Carries the chosen HeroIconViewModel as Argument on the same ChangeHeroInEquip stream as
        /// the parameterless overload.
        /// </summary>
        public virtual void ExecuteChangeHeroInEquip(HeroIconViewModel arg) {
            this.EquipInHero.ChangeHeroInEquip.OnNext(new ChangeHeroInEquipCommand() {
                    Sender = EquipInHero,
                    Argument = arg,
            });
        }
    }
