/*
 * Extends the common confirm popup view model with one reactive HeroSortFilter property. Bind runs
 * the base setup, then creates that property under the name "HeroSortFilter". The HeroSortFilter
 * accessor reads and writes its Value, and FillProperties adds it after the base entries with
 * every flag off. FillCommands adds no commands of its own.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using System;
using System.Collections.Generic;
[uFrame.Attributes.ViewModel()]
public class @PopupSortHeroBoxViewModelBase : PopupConfirmCommonViewModel {
        
        private uFrame.MVVM.ViewModels.@P<HeroSortFilter> _HeroSortFilterProperty;
        
        public @PopupSortHeroBoxViewModelBase(System.String id) : 
                base(id) {
        }
        
        public virtual uFrame.MVVM.ViewModels.@P<HeroSortFilter> HeroSortFilterProperty {
            get {
                return this._HeroSortFilterProperty;
            }
            set {
                this._HeroSortFilterProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through HeroSortFilterProperty.Value, which stays null until Bind has run, so reads
        /// and writes before then throw.
        /// </summary>
        public virtual HeroSortFilter HeroSortFilter {
            get {
                return HeroSortFilterProperty.Value;
            }
            set {
                HeroSortFilterProperty.Value = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._HeroSortFilterProperty = new uFrame.MVVM.ViewModels.@P<HeroSortFilter>(this, "HeroSortFilter");
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.@ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.@ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._HeroSortFilterProperty, false, false, false, false));
        }
    }
