/*
 * Base view for a ResultMaterialRankupViewModel, whose Material is itself a view model taken from
 * another view. InitializeViewModel uses ViewService to resolve the serialized _Material view to
 * its model, then copies _Number. Bind attaches NumberChanged and MaterialChanged, each behind its
 * toggle and each with its own OnlyWhenChanged flag.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using System;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

public class ResultMaterialRankupViewBase : ViewBase {

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public ViewBase _Material;

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public int _Number;
		
		[UFToggleGroup("Number")]
		[SerializeField]
		[HideInInspector]
		public bool _BindNumber = true;

        [FormerlySerializedAs("_NumberonlyWhenChanged")]
        [UFGroup("Number")]
		[SerializeField]
		[HideInInspector]
		protected bool _NumberOnlyWhenChanged = false;
		
		[UFToggleGroup("Material")]
		[SerializeField]
		[HideInInspector]
		public bool _BindMaterial = true;

        [FormerlySerializedAs("_MaterialonlyWhenChanged")]
        [UFGroup("Material")]
		[SerializeField]
		[HideInInspector]
		protected bool _MaterialOnlyWhenChanged = false;
		
		public override string DefaultIdentifier
		{
			get
			{
				return base.DefaultIdentifier;
			}
		}
		
		public override Type ViewModelType
		{
			get
			{
				return typeof (ResultMaterialRankupViewModel);
			}
		}
		
		
		public ResultMaterialRankupViewModel ResultMaterialRankup
		{
			get { return (ResultMaterialRankupViewModel)ViewModelObject; }
		}
		
		
		protected override void InitializeViewModel(ViewModel model) 
		{
			base.InitializeViewModel(model);
			var vm = (ResultMaterialRankupViewModel)model;
			// A null view gives a null Material, and the as-cast also gives null instead of
			// throwing when the fetched model is not a MaterialViewModel.
			vm.Material = _Material == null ? null : ViewService.FetchViewModel(_Material) as MaterialViewModel;
			vm.Number = _Number;
		}

		public override void Bind() 
		{
			base.Bind();
			if (_BindNumber)
				this.BindProperty(ResultMaterialRankup.NumberProperty, NumberChanged, _NumberOnlyWhenChanged);
			
			if (_BindMaterial)
				this.BindProperty(ResultMaterialRankup.MaterialProperty, MaterialChanged, _MaterialOnlyWhenChanged);
			
		}
		
		public virtual void NumberChanged(int arg1) {}
		
		/// <summary>
		/// Receives the MaterialViewModel, which is null when no view was assigned or the fetched
		/// model had another type.
		/// </summary>
		public virtual void MaterialChanged(MaterialViewModel arg1) {}
		
}
