/*
 * Provides a generated base view for a hero-sell warning popup, built on PopupConfirmCommonView,
 * that holds two decimal values, Price and Topaz. InitializeViewModel copies the serialized _Price
 * and _Topaz into the PopupWarningSellHeroViewModel after the base initialisation. Bind runs
 * base.Bind, then attaches PriceChanged and TopazChanged, each only when its _Bind toggle is true.
 * Both hooks are empty, so a subclass supplies the display logic.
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




public class PopupWarningSellHeroViewBase : PopupConfirmCommonView
{
    
                
        /// <summary>
        /// Initial decimal price that InitializeViewModel copies into the view model; _Topaz below
        /// is copied the same way.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]        
        [HideInInspector]
        public Decimal _Price ;
                    
        [SerializeField]
        [UFGroup("View Model Properties")]        
        [HideInInspector]
        public Decimal _Topaz ;
                    
        /// <summary>
        /// When false, Bind leaves Price unbound and PriceChanged is never attached; _BindTopaz
        /// does the same for Topaz.
        /// </summary>
        [UFToggleGroup("Price")]
        [HideInInspector]
        public Boolean _BindPrice = true;

        
        /// <summary>
        /// Passed as the third argument of BindProperty for Price; _TopazOnlyWhenChanged plays the
        /// same role for Topaz.
        /// </summary>
        [UFGroup("Price")]
        [SerializeField]
        [FormerlySerializedAs("_PriceonlyWhenChanged")]                
        [HideInInspector]
        protected Boolean _PriceOnlyWhenChanged = false;

                          
        
        [UFToggleGroup("Topaz")]
        [HideInInspector]
        public Boolean _BindTopaz = true;

        
        [UFGroup("Topaz")]
        [SerializeField]
        [FormerlySerializedAs("_TopazonlyWhenChanged")]                
        [HideInInspector]
        protected Boolean _TopazOnlyWhenChanged = false;

                          
                            public override string DefaultIdentifier
            {
                get
                {
                    return base.DefaultIdentifier;
                }
            }

            
            public override System.Type ViewModelType
            {
                get { return typeof (PopupWarningSellHeroViewModel); }
            }
            
            public PopupWarningSellHeroViewModel PopupWarningSellHero
            {
                get { return (PopupWarningSellHeroViewModel) ViewModelObject; }
            }
            
            protected override void InitializeViewModel(ViewModel model)
            {
                base.InitializeViewModel(model);
                                // The cast throws if the model is not a
                                // PopupWarningSellHeroViewModel, so neither value is copied.
                                var typedViewModel = ((PopupWarningSellHeroViewModel)model);
                typedViewModel.Price = this._Price;
                typedViewModel.Topaz = this._Topaz;
            }
            
            public override void Bind()
            {
                base.Bind();
                 if (_BindPrice)
                {
                    this.BindProperty(PopupWarningSellHero.PriceProperty, PriceChanged,this._PriceOnlyWhenChanged);
                } 
                 if (_BindTopaz)
                {
                    this.BindProperty(PopupWarningSellHero.TopazProperty, TopazChanged,this._TopazOnlyWhenChanged);
                } 
            }
            

              /// <summary>
              /// Empty hook for the Price binding, receiving the new decimal value.
              /// </summary>
              public virtual void PriceChanged (decimal arg1)
            {        
            }        
            
            /// <summary>
            /// Empty hook for the Topaz binding, receiving the new decimal value.
            /// </summary>
            public virtual void TopazChanged (decimal arg1)
            {        
            } 
 
}
