/*
 * Links a uFrame view to CRMDetailPopupViewModel: ViewModelType reports that type, CRMDetailPopup
 * returns the bound model cast to it, and the remaining overrides only call the base.
 */
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
    using System;

public class CRMDetailPopupViewBase : ViewBase
{    
    public CRMDetailPopupViewBase()
    {
    }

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
            return typeof(CRMDetailPopupViewModel);
        }
    }
	public CRMDetailPopupViewModel CRMDetailPopup
	{
		get
		{
			// A direct cast, so a bound model of any other type throws InvalidCastException here.
			return (CRMDetailPopupViewModel)ViewModelObject;

		}
	}

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

   

}
