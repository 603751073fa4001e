/*
 * Base view for the material rank-up screen that links a MaterialRankupViewModel to inspector
 * settings. InitializeViewModel seeds the model's Number and SelectedTarget from serialized
 * fields. Bind then wires each enabled binding: two collections and two properties go to
 * overridable handlers, three buttons go to commands, and the reset command goes to a hook. The
 * _Bind flags are read only inside Bind, so changing them later has no effect on existing
 * bindings. The Execute methods push commands with the model as sender.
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

public class MaterialRankupViewBase : ViewBase {

		/// <summary>
		/// Starting value copied into the model's Number in InitializeViewModel.
		/// </summary>
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public int _Number;

		/// <summary>
		/// A view whose view model becomes the starting SelectedTarget when the model is
		/// initialized.
		/// </summary>
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public ViewBase _SelectedTarget;
		
		[UFToggleGroup("FromMaterials")]
		[SerializeField]
		[HideInInspector]
		public bool _BindFromMaterials = true;
		
		[UFToggleGroup("Number")]
		[SerializeField]
		[HideInInspector]
		public bool _BindNumber = true;

        /// <summary>
        /// Passed to BindProperty for Number; FormerlySerializedAs keeps values saved under the
        /// name _NumberonlyWhenChanged.
        /// </summary>
        [FormerlySerializedAs("_NumberonlyWhenChanged")]
        [UFGroup("Number")]
		[SerializeField]
		[HideInInspector]
		protected bool _NumberOnlyWhenChanged = false;
		
		[UFToggleGroup("SelectedTarget")]
		[SerializeField]
		[HideInInspector]
		public bool _BindSelectedTarget = true;

        [FormerlySerializedAs("_SelectedTargetonlyWhenChanged")]
        [UFGroup("SelectedTarget")]
		[SerializeField]
		[HideInInspector]
		protected bool _SelectedTargetOnlyWhenChanged = false;
		
		[UFToggleGroup("DecreaseNumberTarget")]
		[SerializeField]
		[HideInInspector]
		public bool _BindDecreaseNumberTarget = true;

		[UFGroup("DecreaseNumberTarget")]
		[SerializeField]
		[HideInInspector]
        [FormerlySerializedAs("_DecreaseNumberTargetbutton")]
        protected Button _DecreaseNumberTargetButton;
		
		[UFToggleGroup("StartRankupMaterial")]
		[SerializeField]
		[HideInInspector]
		public bool _BindStartRankupMaterial = true;

		[UFGroup("StartRankupMaterial")]
		[SerializeField]
		[HideInInspector]
        [FormerlySerializedAs("_StartRankupMaterialbutton")]
        protected Button _StartRankupMaterialButton;
		
		[UFToggleGroup("IncreaseNumberTarget")]
		[SerializeField]
		[HideInInspector]
		public bool _BindIncreaseNumberTarget = true;

		[UFGroup("IncreaseNumberTarget")]
		[SerializeField]
		[HideInInspector]
        [FormerlySerializedAs("_IncreaseNumberTargetbutton")]
        protected Button _IncreaseNumberTargetButton;
		
		/// <summary>
		/// This flag has no button; it only hooks ResetRankupMaterialExecuted to runs of the
		/// command.
		/// </summary>
		[UFToggleGroup("ResetRankupMaterial")]
		[SerializeField]
		[HideInInspector]
		public bool _BindResetRankupMaterial = true;
		
		[UFToggleGroup("Targets")]
		[SerializeField]
		[HideInInspector]
		public bool _BindTargets = true;
		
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
				return typeof (MaterialRankupViewModel);
			}
		}
		
		
		public MaterialRankupViewModel MaterialRankup
		{
			// Casts ViewModelObject on each access, so a bound model of another type throws
			// InvalidCastException.
			get { return (MaterialRankupViewModel)ViewModelObject; }
		}
		
		
		protected override void InitializeViewModel(ViewModel model) 
		{
			base.InitializeViewModel(model);
			// The cast assumes the model matches ViewModelType; a different model type throws
			// here.
			var vm = (MaterialRankupViewModel)model;
			vm.Number = _Number;
			// The as cast gives null when the fetched view model is not a MaterialViewModel, the
			// same result as leaving _SelectedTarget empty.
			vm.SelectedTarget = _SelectedTarget == null ? null : ViewService.FetchViewModel(_SelectedTarget) as MaterialViewModel;
		}

		public override void Bind() 
		{
			base.Bind();
			// Each binding is skipped when its flag is off, and then its handler is never called
			// by this view.
			if (_BindFromMaterials)
				this.BindCollection(MaterialRankup.FromMaterials, FromMaterialsOnAdd, FromMaterialsOnRemove);
			
			if (_BindNumber)
				this.BindProperty(MaterialRankup.NumberProperty, NumberChanged, _NumberOnlyWhenChanged);
			
			if (_BindSelectedTarget)
				this.BindProperty(MaterialRankup.SelectedTargetProperty, SelectedTargetChanged, _SelectedTargetOnlyWhenChanged);
			
			// A click on the assigned button sends DecreaseNumberTarget; Start and Increase below
			// follow the same pattern.
			if (_BindDecreaseNumberTarget)
				this.BindButtonToCommand(_DecreaseNumberTargetButton, MaterialRankup.DecreaseNumberTarget);
			
			if (_BindStartRankupMaterial)
				this.BindButtonToCommand(_StartRankupMaterialButton, MaterialRankup.StartRankupMaterial);
			
			if (_BindIncreaseNumberTarget)
				this.BindButtonToCommand(_IncreaseNumberTargetButton, MaterialRankup.IncreaseNumberTarget);
			
			if (_BindResetRankupMaterial)
				this.BindCommandExecuted(MaterialRankup.ResetRankupMaterial, ResetRankupMaterialExecuted);
			
			if (_BindTargets)
				this.BindCollection(MaterialRankup.Targets, TargetsOnAdd, TargetsOnRemove);
			
		}
		
		/// <summary>
		/// The handlers are empty by default; subclasses override only the ones they need.
		/// </summary>
		public virtual void FromMaterialsOnAdd(MaterialInRankViewModel arg1) {}
		
		public virtual void FromMaterialsOnRemove(MaterialInRankViewModel arg1) {}
		
		public virtual void NumberChanged(int arg1) {}
		
		public virtual void SelectedTargetChanged(MaterialViewModel arg1) {}
		
		public virtual void ResetRankupMaterialExecuted(ResetRankupMaterialCommand command) {}
		
		public virtual void TargetsOnAdd(MaterialViewModel arg1) {}
		
		public virtual void TargetsOnRemove(MaterialViewModel arg1) {}
		
		/// <summary>
		/// Each Execute method builds a new command with the view model as Sender and pushes it
		/// through that command's OnNext.
		/// </summary>
		public virtual void ExecuteDecreaseNumberTarget()
		{
			MaterialRankup.DecreaseNumberTarget.OnNext(new DecreaseNumberTargetCommand() { Sender = MaterialRankup});
		}
		
		public virtual void ExecuteStartRankupMaterial()
		{
			MaterialRankup.StartRankupMaterial.OnNext(new StartRankupMaterialCommand() { Sender = MaterialRankup});
		}
		
		/// <summary>
		/// No button or binding in Bind uses ReloadMaterialRankup; it is sent only when this method
		/// is called directly.
		/// </summary>
		public virtual void ExecuteReloadMaterialRankup()
		{
			MaterialRankup.ReloadMaterialRankup.OnNext(new ReloadMaterialRankupCommand() { Sender = MaterialRankup});
		}
		
		public virtual void ExecuteIncreaseNumberTarget()
		{
			MaterialRankup.IncreaseNumberTarget.OnNext(new IncreaseNumberTargetCommand() { Sender = MaterialRankup});
		}
		
		public virtual void ExecuteResetRankupMaterial()
		{
			MaterialRankup.ResetRankupMaterial.OnNext(new ResetRankupMaterialCommand() { Sender = MaterialRankup});
		}
		
}
