/*
 * Ties a uFrame view to CRMPopupViewModel: ViewModelType reports that type, CRMPopup returns the
 * bound model cast to it, and the remaining overrides just call the base.
 */
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
    using System;

public class CRMPopupViewBase : ViewBase
{    
    public CRMPopupViewBase()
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
            return typeof(CRMPopupViewModel);
        }
    }
	public CRMPopupViewModel CRMPopup
	{
		get
		{
			// Throws InvalidCastException if the bound model is not a CRMPopupViewModel.
			return (CRMPopupViewModel)ViewModelObject;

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
