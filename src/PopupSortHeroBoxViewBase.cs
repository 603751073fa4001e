/*
 * Provides a generated base view for a hero sort popup that derives from PopupConfirmCommonView
 * and carries one HeroSortFilter value. InitializeViewModel seeds the PopupSortHeroBoxViewModel
 * from the serialized _HeroSortFilter. Bind runs base.Bind and then attaches HeroSortFilterChanged
 * unless _BindHeroSortFilter is false.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;



using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Views;




public class PopupSortHeroBoxViewBase : PopupConfirmCommonView
{
    
                
        [SerializeField]
        [UFGroup("View Model Properties")]        
        [HideInInspector]
        public HeroSortFilter _HeroSortFilter ;
                    
        [UFToggleGroup("HeroSortFilter")]
        [HideInInspector]
        public Boolean _BindHeroSortFilter = true;

        
        /// <summary>
        /// Forwarded as the third argument to BindProperty for HeroSortFilter.
        /// </summary>
        [UFGroup("HeroSortFilter")]
        [SerializeField]
        [FormerlySerializedAs("_HeroSortFilteronlyWhenChanged")]                
        [HideInInspector]
        protected Boolean _HeroSortFilterOnlyWhenChanged = false;

                          
                            public override string DefaultIdentifier
            {
                get
                {
                    return base.DefaultIdentifier;
                }
            }

            
            public override System.Type ViewModelType
            {
                get { return typeof (PopupSortHeroBoxViewModel); }
            }
            
            /// <summary>
            /// Re-casts ViewModelObject on each read; it throws if the attached model is not a
            /// PopupSortHeroBoxViewModel and gives null if none is attached.
            /// </summary>
            public PopupSortHeroBoxViewModel PopupSortHeroBox
            {
                get { return (PopupSortHeroBoxViewModel) ViewModelObject; }
            }
            
            protected override void InitializeViewModel(ViewModel model)
            {
                base.InitializeViewModel(model);
                                var typedViewModel = ((PopupSortHeroBoxViewModel)model);
                // Runs after base.InitializeViewModel, so the serialized filter is set on top of
                // whatever the base class initialised.
                typedViewModel.HeroSortFilter = this._HeroSortFilter;
            }
            
            public override void Bind()
            {
                base.Bind();
                 if (_BindHeroSortFilter)
                {
                    this.BindProperty(PopupSortHeroBox.HeroSortFilterProperty, HeroSortFilterChanged,this._HeroSortFilterOnlyWhenChanged);
                } 
            }
            

              /// <summary>
              /// Empty hook for the HeroSortFilter binding; subclasses override it to show the
              /// filter.
              /// </summary>
              public virtual void HeroSortFilterChanged (HeroSortFilter arg1)
            {        
            }        
 
}
