/*
 * Base view for a MaterialViewModel that seeds seven model values from serialized fields and binds
 * five properties plus a button. InitializeViewModel copies IsSelect, MasterMaterial, Material,
 * NumHave, IsValidate, Properties and NumRequest after the base runs. Bind then checks each toggle
 * and attaches hooks for the computed HavePerRequest text, NumRequest, NumHave, Material and
 * IsSelect, and links _SelectThisMaterialButton to the SelectThisMaterial command. MasterMaterial,
 * IsValidate and Properties are seeded but never bound here.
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
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class MaterialViewBase : ViewBase {

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public bool _IsSelect;

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public MasterMaterial _MasterMaterial;

		/// <summary>
		/// Inspector value for the model's Material; the Material property further down returns the
		/// view model, not this field.
		/// </summary>
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public UserMaterial _Material;

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public int _NumHave;

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public bool _IsValidate;

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public int _Properties;

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public int _NumRequest;
		
		/// <summary>
		/// HavePerRequest has no serialized seed value because the model computes it from NumHave
		/// and NumRequest.
		/// </summary>
		[UFToggleGroup("HavePerRequest")]
		[SerializeField]
		[HideInInspector]
		public bool _BindHavePerRequest = true;

        [FormerlySerializedAs("_HavePerRequestonlyWhenChanged")]
        [UFGroup("HavePerRequest")]
		[SerializeField]
		[HideInInspector]
		protected bool _HavePerRequestOnlyWhenChanged = false;
		
		[UFToggleGroup("NumRequest")]
		[SerializeField]
		[HideInInspector]
		public bool _BindNumRequest = true;

        [FormerlySerializedAs("_NumRequestonlyWhenChanged")]
        [UFGroup("NumRequest")]
		[SerializeField]
		[HideInInspector]
		protected bool _NumRequestOnlyWhenChanged = false;
		
		[UFToggleGroup("NumHave")]
		[SerializeField]
		[HideInInspector]
		public bool _BindNumHave = true;

        [FormerlySerializedAs("_NumHaveonlyWhenChanged")]
        [UFGroup("NumHave")]
		[SerializeField]
		[HideInInspector]
		protected bool _NumHaveOnlyWhenChanged = false;
		
		[UFToggleGroup("SelectThisMaterial")]
		[SerializeField]
		[HideInInspector]
		public bool _BindSelectThisMaterial = true;

		[UFGroup("SelectThisMaterial")]
		[SerializeField]
		[HideInInspector]
        [FormerlySerializedAs("_SelectThisMaterialbutton")]
        protected Button _SelectThisMaterialButton;
		
		[UFToggleGroup("Material")]
		[SerializeField]
		[HideInInspector]
		public bool _BindMaterial = true;

        [FormerlySerializedAs("_MaterialonlyWhenChanged")]
        [UFGroup("Material")]
		[SerializeField]
		[HideInInspector]
		protected bool _MaterialOnlyWhenChanged = false;
		
		[UFToggleGroup("IsSelect")]
		[SerializeField]
		[HideInInspector]
		public bool _BindIsSelect = true;

        [FormerlySerializedAs("_IsSelectonlyWhenChanged")]
        [UFGroup("IsSelect")]
		[SerializeField]
		[HideInInspector]
		protected bool _IsSelectOnlyWhenChanged = false;
		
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
				return typeof (MaterialViewModel);
			}
		}
		
		
		/// <summary>
		/// Typed accessor for the bound model; it shares its name with the _Material field but
		/// returns a MaterialViewModel.
		/// </summary>
		public MaterialViewModel Material
		{
			get { return (MaterialViewModel)ViewModelObject; }
		}
		
		
		protected override void InitializeViewModel(ViewModel model) 
		{
			base.InitializeViewModel(model);
			var vm = (MaterialViewModel)model;
			vm.IsSelect = _IsSelect;
			vm.MasterMaterial = _MasterMaterial;
			vm.Material = _Material;
			vm.NumHave = _NumHave;
			vm.IsValidate = _IsValidate;
			vm.Properties = _Properties;
			vm.NumRequest = _NumRequest;
		}

		public override void Bind() 
		{
			base.Bind();
			// HavePerRequest is bound like any other property even though the model derives it, so
			// for NumHave 3 and NumRequest 5 the hook is bound to the text "3/5".
			if (_BindHavePerRequest)
				this.BindProperty(Material.HavePerRequestProperty, HavePerRequestChanged, _HavePerRequestOnlyWhenChanged);
			
			if (_BindNumRequest)
				this.BindProperty(Material.NumRequestProperty, NumRequestChanged, _NumRequestOnlyWhenChanged);
			
			if (_BindNumHave)
				this.BindProperty(Material.NumHaveProperty, NumHaveChanged, _NumHaveOnlyWhenChanged);
			
			// Links the button to the signal; ExecuteSelectThisMaterial below raises the same
			// signal from code.
			if (_BindSelectThisMaterial)
				this.BindButtonToCommand(_SelectThisMaterialButton, Material.SelectThisMaterial);
			
			if (_BindMaterial)
				this.BindProperty(Material.MaterialProperty, MaterialChanged, _MaterialOnlyWhenChanged);
			
			if (_BindIsSelect)
				this.BindProperty(Material.IsSelectProperty, IsSelectChanged, _IsSelectOnlyWhenChanged);
			
		}
		
		public virtual void HavePerRequestChanged(string arg1) {}
		
		public virtual void NumRequestChanged(int arg1) {}
		
		public virtual void NumHaveChanged(int arg1) {}
		
		public virtual void MaterialChanged(UserMaterial arg1) {}
		
		public virtual void IsSelectChanged(bool arg1) {}
		
		public virtual void ExecuteSelectThisMaterial()
		{
			// Unlike the model's own ExecuteSelectThisMaterial, this one sets Sender to the bound
			// model.
			Material.SelectThisMaterial.OnNext(new SelectThisMaterialCommand() { Sender = Material});
		}
		
}
