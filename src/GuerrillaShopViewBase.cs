/*
 * Base view that maps itself to GuerrillaShopViewModel and exposes that model through the typed
 * GuerrillaShop property. It copies no inspector values and adds nothing beyond the base bindings,
 * leaving both to subclasses.
 */
using System;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;
using uFrame.MVVM.Attributes;

public class GuerrillaShopViewBase : ViewBase {

		    public override string DefaultIdentifier {
			    get {
					return base.DefaultIdentifier;
				}
			}
			public override System.Type ViewModelType {
				get {
					return typeof(GuerrillaShopViewModel);
				}
				}
			/// <summary>
			/// Cast of ViewModelObject; throws if another model type is attached.
			/// </summary>
			public GuerrillaShopViewModel GuerrillaShop {
				get {
					return ((GuerrillaShopViewModel)(this.ViewModelObject));
				}
			}
			protected override void InitializeViewModel( ViewModel model ) {
				base.InitializeViewModel(model);
			  }
  		public  override void Bind () {
  		base.Bind();
  		}

}
