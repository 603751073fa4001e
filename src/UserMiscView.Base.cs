/*
 * Extends MasterMiscView by binding the model's UserMisc property to the overridable
 * UserMiscChanged hook, after the inherited bindings are set up.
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

public class UserMiscViewBase : MasterMiscView {

		[UFToggleGroup("UserMisc")]
		[SerializeField]
		[HideInInspector]
		public bool _BindUserMisc = true;

        [FormerlySerializedAs("_UserMisconlyWhenChanged")]
        [UFGroup("UserMisc")]
		[SerializeField]
		[HideInInspector]
		protected bool _UserMiscOnlyWhenChanged = false;
		
		public MiscViewModel Misc
		{
			// Reads the same ViewModelObject as a MiscViewModel, so the bound model must be one
			// for the cast to succeed.
			get { return (MiscViewModel)ViewModelObject; }
		}
		
		
		protected override void InitializeViewModel(ViewModel model) 
		{
			base.InitializeViewModel(model);
		}

		public override void Bind() 
		{
			base.Bind();
			// Skipped when the flag is off; the only-when-changed setting is passed straight to
			// BindProperty.
			if (_BindUserMisc)
				this.BindProperty(Misc.UserMiscProperty, UserMiscChanged, _UserMiscOnlyWhenChanged);
			
		}
		
		public virtual void UserMiscChanged(UserMisc arg1) {}
		
}
