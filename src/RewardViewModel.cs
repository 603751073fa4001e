using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// This class is used to display data and present operations that can be performed by the user... a View Model is a model of a view.  Meaning that the view model class contains all of the data/state/commands that the view needs.  Data binding works in the following way: View Model -> DataSource -> View
/// </summary>
public class RewardViewModel : RewardViewModelBase
{
    /// <summary>
    /// The id is passed straight to the base view model and is not the same as the Id property.
    /// </summary>
    public RewardViewModel(string id)
        : base(id)
    {
    }


}
