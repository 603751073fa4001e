/*
 * Controller for the edit-profile popup that adds nothing of its own; construction and view model
 * initialization defer entirely to the base class.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class EditProfilePopupController : EditProfilePopupControllerBase
{

    public EditProfilePopupController()
    {
    }

    public override void InitializeEditProfilePopup(EditProfilePopupViewModel viewModel)
    {
        base.InitializeEditProfilePopup(viewModel);
    }
    
}
