using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.MVVM.Views;


/// <summary>
/// Concrete replay row that writes the bound strings into UI Text fields and spawns friendly hero
/// icons from a set prefab.
/// </summary>
public class ReplayBattleItemView : ReplayBattleItemViewBase {
    public UnityEngine.UI.Text Username1;
    public UnityEngine.UI.Text Username2;
    public UnityEngine.UI.Text Result;
    public GameObject HeroIconReplayPrefab;




    public override void ResultChanged(string arg1)
    {
        // Result, Username1 and Username2 must be assigned in the inspector; a missing Text
        // reference throws on the first bound update.
        Result.text = arg1;
    }



    public override void Username1Changed(string arg1)
    {
        Username1.text = arg1;
    }



    public override void Username2Changed(string arg1)
    {
        Username2.text = arg1;
    }



    public override ViewBase HeroesIconCreateView(ViewModel viewModel)
    {
        // Friendly icons always use HeroIconReplayPrefab, while enemy icons below fall back to the
        // default prefab lookup for the view model.
        return InstantiateView(HeroIconReplayPrefab, viewModel);
    }



    public override void HeroesIconAdded(ViewBase view)
    {
    }




    public override void HeroesIconRemoved(ViewBase view)
    {
    }




    public override ViewBase HeroesEnemyIconCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }




    public override void HeroesEnemyIconAdded(ViewBase view)
    {
    }




    public override void HeroesEnemyIconRemoved(ViewBase view)
    {
    }



    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    /// <summary>
    /// Implementation of the Bindings.  This is called after the elements have been set on the view by the controller initialization.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Implementation of the Bindings which are configured to run after the standard Bind method.  This is called after the normal binds (container/aggregate binds)
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();
    }

}
