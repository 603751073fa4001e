using System;

using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// This class is used to display data and present operations that can be performed by the user... a View Model is a model of a view.  Meaning that the view model class contains all of the data/state/commands that the view needs.  Data binding works in the following way: View Model -> DataSource -> View
/// </summary>
public class LoginRewardMenuViewModel : LoginRewardMenuViewModelBase
{
    /// <summary>
    /// Holds a subscription; whatever assigns it is also responsible for disposing it, since the
    /// view model itself never does.
    /// </summary>
    public IDisposable LoadComponentsDisposable;

    public LoginRewardMenuViewModel(string id)
        : base(id)
    {
    }
  
}
