/*
 * Base view mapped to GachaViewModel. InitializeViewModel seeds CurrentGroup, CurrentBannerItem
 * and ResultType from inspector values. Bind then subscribes overridable handlers to those three
 * properties and to the Packs collection. Bind reads the model through the Gacha property, so a
 * GachaViewModel must already be attached when it runs.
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

public class GachaViewBase : ViewBase {

		/// <summary>
		/// Inspector values copied as they are into the matching model properties. Unlike view
		/// references, they go through no lookup.
		/// </summary>
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public MasterGachaGroup _CurrentGroup;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public GachaBannerItem _CurrentBannerItem;
		[UnityEngine.HideInInspector] [UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public GachaResultType _ResultType;
		[uFrame.MVVM.Attributes.UFGroup("CurrentBannerItem"), UnityEngine.HideInInspector, UnityEngine.SerializeField(), UnityEngine.Serialization.FormerlySerializedAs("_CurrentBannerItemonlyWhenChanged")]  protected bool _CurrentBannerItemOnlyWhenChanged;
		[UnityEngine.HideInInspector, UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("ResultType"), UnityEngine.Serialization.FormerlySerializedAs("_ResultTypeonlyWhenChanged")]  protected bool _ResultTypeOnlyWhenChanged;
		[UnityEngine.HideInInspector, UnityEngine.SerializeField, uFrame.MVVM.Attributes.UFGroup("CurrentGroup"), UnityEngine.Serialization.FormerlySerializedAs("_CurrentGrouponlyWhenChanged")] protected bool _CurrentGroupOnlyWhenChanged;
		/// <summary>
		/// Each _Bind flag defaults to true and gates one subscription in Bind. The matching
		/// OnlyWhenChanged field is passed as BindProperty's change-only option.
		/// </summary>
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("CurrentBannerItem")]  public bool _BindCurrentBannerItem = true;
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("ResultType")]  public bool _BindResultType = true;
		[uFrame.MVVM.Attributes.UFToggleGroup("CurrentGroup"), UnityEngine.HideInInspector]  public bool _BindCurrentGroup = true;
		/// <summary>
		/// Packs has no inspector value; this flag only controls the collection binding.
		/// </summary>
		[UnityEngine.HideInInspector, uFrame.MVVM.Attributes.UFToggleGroup("Packs")]  public bool _BindPacks = true;
		    public override string DefaultIdentifier {
			    get {
					return base.DefaultIdentifier;
				}
			}
			public override System.Type ViewModelType {
				get {
					return typeof(GachaViewModel);
				}
				}
			public GachaViewModel Gacha {
				get {
					return ((GachaViewModel)(this.ViewModelObject));
				}
			}
			/// <summary>
			/// Overwrites the three model properties with the serialized values, whether or not
			/// anything was set in the inspector.
			/// </summary>
			protected override void InitializeViewModel( ViewModel model ) {
				base.InitializeViewModel(model);
				var vHost = ((GachaViewModel)(model));
				vHost.CurrentGroup = _CurrentGroup;
				vHost.CurrentBannerItem = _CurrentBannerItem;
				vHost.ResultType = _ResultType;
			  }
  		public  override void Bind () {
  		base.Bind();
		if (_BindCurrentBannerItem) {
		ViewBindings.BindProperty( this ,Gacha.CurrentBannerItemProperty, CurrentBannerItemChanged,_CurrentBannerItemOnlyWhenChanged);
		}
		if (_BindResultType) {
		ViewBindings.BindProperty( this ,Gacha.ResultTypeProperty, ResultTypeChanged,_ResultTypeOnlyWhenChanged);
		}
		if (_BindCurrentGroup) {
		ViewBindings.BindProperty( this ,Gacha.CurrentGroupProperty, CurrentGroupChanged,_CurrentGroupOnlyWhenChanged);
		}
		if (_BindPacks) {
		// Collection binding: PacksOnAdd receives each pack view model added to Packs, and
		// PacksOnRemove receives each one removed.
		ViewBindings.BindCollection(this,Gacha.Packs, PacksOnAdd, PacksOnRemove);
		}
  		}

		/// <summary>
		/// Empty hooks for subclasses, called with the new property value by the bindings above.
		/// </summary>
		public virtual void CurrentBannerItemChanged(GachaBannerItem arg1) {
		}

		public virtual void ResultTypeChanged(GachaResultType arg1) {
		}

		public virtual void CurrentGroupChanged(MasterGachaGroup arg1) {
		}
		public virtual void PacksOnAdd(GachaPackViewModel arg1) {
		}
		public virtual void PacksOnRemove(GachaPackViewModel arg1) {
		}
}
