/*
 * Base view for one material tab. InitializeViewModel copies the serialized HeroType into the
 * model. Bind turns the model's Materials collection into child views under _MaterialsParent and
 * forwards Type changes to TypeChanged. Creating, adding and removing child views go through
 * overridable methods, so a subclass can choose a prefab or clean up removed views.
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

public class MaterialTypeTabViewBase : ViewBase {

		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public HeroType _Type;
		
		[UFToggleGroup("Materials")]
		[SerializeField]
		[HideInInspector]
		public bool _BindMaterials = true;

		[UFGroup("Materials")]
		[SerializeField]
		[HideInInspector]
        [FormerlySerializedAs("_Materialsparent")]
        protected Transform _MaterialsParent;

		[UFGroup("Materials")]
		[SerializeField]
		[HideInInspector]
        [FormerlySerializedAs("_MaterialsviewFirst")]
        protected bool _MaterialsViewFirst;
		
		[UFToggleGroup("Type")]
		[SerializeField]
		[HideInInspector]
		public bool _BindType = true;

        [FormerlySerializedAs("_TypeonlyWhenChanged")]
        [UFGroup("Type")]
		[SerializeField]
		[HideInInspector]
		protected bool _TypeOnlyWhenChanged = false;
		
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
				return typeof (MaterialTypeTabViewModel);
			}
		}
		
		
		public MaterialTypeTabViewModel MaterialTypeTab
		{
			// Casts ViewModelObject on each access; a model of another type throws.
			get { return (MaterialTypeTabViewModel)ViewModelObject; }
		}
		
		
		protected override void InitializeViewModel(ViewModel model) 
		{
			base.InitializeViewModel(model);
			var vm = (MaterialTypeTabViewModel)model;
			vm.Type = _Type;
		}

		public override void Bind() 
		{
			base.Bind();
			// Each Materials item gets a view from MaterialsCreateView, placed under
			// _MaterialsParent. MaterialsAdded and MaterialsRemoved are called as items come and
			// go.
			if (_BindMaterials)
                this.BindToViewCollection(MaterialTypeTab.Materials, MaterialsCreateView, MaterialsAdded, MaterialsRemoved, _MaterialsParent, _MaterialsViewFirst);
			
			if (_BindType)
				this.BindProperty(MaterialTypeTab.TypeProperty, TypeChanged, _TypeOnlyWhenChanged);
			
		}

		
		public virtual ViewBase MaterialsCreateView(ViewModel viewModel)
		{
			// The default passes only the view model; an override can pass a prefab name to
			// InstantiateView instead.
			return base.InstantiateView(viewModel);
		}		

		
		/// <summary>
		/// Empty by default; override to react to each child view added or removed.
		/// </summary>
		public virtual void MaterialsAdded(ViewBase view)
		{
		}
		
		public virtual void MaterialsRemoved(ViewBase view)
		{
		}
		
		public virtual void TypeChanged(HeroType arg1) {}
		
		/// <summary>
		/// Sends ReloadMaterialsInType with the tab model as sender; nothing in Bind calls it.
		/// </summary>
		public virtual void ExecuteReloadMaterialsInType()
		{
			MaterialTypeTab.ReloadMaterialsInType.OnNext(new ReloadMaterialsInTypeCommand() { Sender = MaterialTypeTab});
		}
		
}
