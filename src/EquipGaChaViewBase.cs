/*
 * Extends EquipView with two command subscriptions, OnEffect and ShowEquip, and exposes Execute
 * methods that raise six commands on the same EquipViewModel. ViewModelType and DefaultIdentifier
 * are not overridden, so they come from EquipView, and Equip only casts the attached model.
 * ExecuteShowEquip has an overload that forwards a Boolean as the command's Argument.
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
    
    public class EquipGaChaViewBase : EquipView {
        
        [UFToggleGroup("OnEffect")]
        [HideInInspector]
        public bool _BindOnEffect = true;
        
        [UFToggleGroup("ShowEquip")]
        [HideInInspector]
        public bool _BindShowEquip = true;
        
        /// <summary>
        /// Direct cast: it throws if the attached model is not an EquipViewModel, and returns null
        /// while none is attached.
        /// </summary>
        public EquipViewModel Equip {
            get {
                return ((EquipViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// base.Bind runs first, so EquipView's own bindings are set up before these two command
        /// subscriptions.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindOnEffect) {
                this.BindCommandExecuted<OnEffectCommand>(Equip.OnEffect, OnEffectExecuted);
            }
            if (this._BindShowEquip) {
                this.BindCommandExecuted<ShowEquipCommand>(Equip.ShowEquip, ShowEquipExecuted);
            }
        }
        
        public virtual void OnEffectExecuted(OnEffectCommand command) {
        }
        
        public virtual void ShowEquipExecuted(ShowEquipCommand command) {
        }
        
        /// <summary>
        /// This form does not set Argument; the Boolean overload below is the one that carries a
        /// value.
        /// </summary>
        public virtual void ExecuteShowEquip() {
            this.Equip.ShowEquip.OnNext(new ShowEquipCommand() {
                    Sender = Equip,
            });
        }
        
        public virtual void ExecuteOnEffect() {
            this.Equip.OnEffect.OnNext(new OnEffectCommand() {
                    Sender = Equip,
            });
        }
        
        /// <summary>
        /// LoadCompareEquip, DeSelectEquip, SelectEquip and LoadEquip are raised here, but this
        /// class binds no handler for them.
        /// </summary>
        public virtual void ExecuteLoadCompareEquip() {
            this.Equip.LoadCompareEquip.OnNext(new LoadCompareEquipCommand() {
                    Sender = Equip,
            });
        }
        
        public virtual void ExecuteDeSelectEquip() {
            this.Equip.DeSelectEquip.OnNext(new DeSelectEquipCommand() {
                    Sender = Equip,
            });
        }
        
        public virtual void ExecuteSelectEquip() {
            this.Equip.SelectEquip.OnNext(new SelectEquipCommand() {
                    Sender = Equip,
            });
        }
        
        public virtual void ExecuteLoadEquip() {
            this.Equip.LoadEquip.OnNext(new LoadEquipCommand() {
                    Sender = Equip,
            });
        }
        
        /// <summary>
        /// Sends to the same ShowEquip stream as the parameterless version, so ShowEquipExecuted
        /// sees both kinds of command.
        /// </summary>
        public virtual void ExecuteShowEquip(Boolean arg) {
            this.Equip.ShowEquip.OnNext(new ShowEquipCommand() {
                    Sender = Equip,
                    Argument = arg,
            });
        }
    }
