/*
 * A base view for one entry in the motion list. Inspector values seed IsSelect and Name on the
 * ReviewMotionViewModel. Bind then connects the select button to SelectThisMotion, the Name
 * property to a Text label and IsSelect to an overridable hook, each behind its own flag.
 */
using System;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Serialization;

public class ReviewMotionViewBase : ViewBase
{
	
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public bool _IsSelect;
	
	[UFGroup("View Model Properties")]
	[SerializeField]
	[HideInInspector]
	public string _Name;
	
	[UFToggleGroup("SelectThisMotion")]
	[HideInInspector]
	public bool _BindSelectThisMotion = true;

	[UFGroup("SelectThisMotion")]
	[FormerlySerializedAs("_SelectThisMotionbutton")]
	[SerializeField]
	[HideInInspector]
	protected Button _SelectThisMotionButton;

	[UFToggleGroup("Name")]
	[HideInInspector]
	public bool _BindName = true;

	[UFGroup("Name")]
	[FormerlySerializedAs("_Nameinput")]
	[SerializeField]
	[HideInInspector]
	protected Text _NameInput;

	[UFToggleGroup("IsSelect")]
	[HideInInspector]
	public bool _BindIsSelect = true;

	[UFGroup("IsSelect")]
	[FormerlySerializedAs("_IsSelectonlyWhenChanged")]
	[SerializeField]
	[HideInInspector]
	protected bool _IsSelectOnlyWhenChanged;
	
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
			return typeof(ReviewMotionViewModel);
		}
	}
	
	public ReviewMotionViewModel ReviewMotion
	{
		get
		{
			// This is a direct cast: a view model of another type throws, and a null one gives
			// null.
			return ((ReviewMotionViewModel)(ViewModelObject));
		}
	}
	
	protected override void InitializeViewModel (ViewModel model)
	{
		base.InitializeViewModel(model);
		// Both values are copied from the inspector, so an empty _Name gives the view model an
		// empty or null Name.
		var casted = ((ReviewMotionViewModel)(model));
		casted.IsSelect = _IsSelect;
		casted.Name = _Name;
	}
	
	public override void Bind()
	{
		base.Bind();
		if (_BindSelectThisMotion)
		{
			this.BindButtonToCommand(_SelectThisMotionButton, ReviewMotion.SelectThisMotion);
		}
		if (_BindName)
		{
			this.BindTextToProperty(_NameInput, ReviewMotion.NameProperty);
		}
		if (_BindIsSelect)
		{
			// _IsSelectOnlyWhenChanged is passed to BindProperty as its third argument.
			this.BindProperty(ReviewMotion.IsSelectProperty, IsSelectChanged, _IsSelectOnlyWhenChanged);
		}
	}
	
	/// <summary>
	/// This is empty here. A subclass overrides it to show the selected state.
	/// </summary>
	public virtual void IsSelectChanged(bool arg1)
	{
	}
	
	/// <summary>
	/// Sends a new SelectThisMotion command with this view model as Sender, the same command the
	/// bound button sends.
	/// </summary>
	public virtual void ExecuteSelectThisMotion()
	{
		ReviewMotion.SelectThisMotion.OnNext(new SelectThisMotionCommand()
		{
			Sender = ReviewMotion,
		});
	}
}
