/*
 * Narrows EquipView to the EquipChooseTicketInListViewModel type and adds nothing else;
 * InitializeViewModel and Bind only call through to the base, so all seeding and bindings come
 * from EquipView.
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
    
    public class EquipChooseTicketInListViewBase : EquipView {
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType {
            get {
                return typeof(EquipChooseTicketInListViewModel);
            }
        }
        
        /// <summary>
        /// Throws InvalidCastException if the attached model is not an
        /// EquipChooseTicketInListViewModel, and returns null when none is attached.
        /// </summary>
        public EquipChooseTicketInListViewModel EquipChooseTicketInList {
            get {
                return ((EquipChooseTicketInListViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
