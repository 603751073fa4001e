using UnityEngine;

#region uFrame
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
#endregion

/// <summary>
/// This class responds to events from the BAP or other classes.  It implements all business operations.
/// </summary>
public class UserInfoController : UserInfoControllerBase
{
    /// <summary>
    /// These overrides only call the base, so the init and load commands have no effect.
    /// </summary>
    public override void InitializeUserInfo(UserInfoViewModel viewModel)
    {
        base.InitializeUserInfo(viewModel);
    }

    public override void InitUserInfo(UserInfoViewModel viewModel)
    {
        base.InitUserInfo(viewModel);
    }
    
    public override void LoadUserInfo(UserInfoViewModel viewModel)
    {
        base.LoadUserInfo(viewModel);
    }

    
}
