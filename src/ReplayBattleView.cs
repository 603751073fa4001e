using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.MVVM.Views;


/// <summary>
/// Concrete replay list that builds each row from the replayBattleItem prefab and destroys rows
/// when they leave the collection.
/// </summary>
public class ReplayBattleView : ReplayBattleViewBase {
    public GameObject replayBattleItem;



    public override uFrame.MVVM.Views.ViewBase ReplaysCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(replayBattleItem, viewModel);
    }



    public override void ReplaysAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }




    public override void ReplaysRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        // Removed rows are destroyed so the list does not keep stale entries when the replays are
        // reloaded.
        Destroy(view.gameObject);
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
        // The first load runs after all bindings exist, so rows added by the load are picked up by
        // the collection binding.
        this.ReplayBattle.ExecuteLoadReplayBattle();
        // IsInited is set only after the first load, which stops VisibleChanged from loading twice
        // during setup.
        this.ReplayBattle.IsInited = true;
    }

    /// <summary>
    /// The VisibleChanged method will be invoked whenever the Visible property is changed.  This method can be overridden in a concrete class to provide custom logic.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        // Reloads each time the screen becomes visible again after setup; hiding the screen never
        // triggers a load.
        if(this.ReplayBattle.IsInited && arg1){
            this.ReplayBattle.ExecuteLoadReplayBattle();
        }
    }

}
