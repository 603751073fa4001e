/*
 * Runs the raid exchange popup. Becoming visible activates the object and requests a reload.
 * Dragon item views are built from the "UserMisc" prefab and destroyed when removed. Exchange pack
 * views are created through a list pool instead of the collection binding.
 */
using UnityEngine;
using UnityEngine.UI;


using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;


public class RaidExchangeView : RaidExchangeViewBase
{
    public ListViewPool PoolPacks;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActive(arg1);
        if (arg1)
        {
            ExecuteReloadRaidExchange();
        }
    }

    public void OnCloseDialog()
    {
        Publish(new ClosePopupCommand() { ContentType = typeof(RaidExchangeViewModel) });
    }

    public override uFrame.MVVM.Views.ViewBase DragonItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView("UserMisc", viewModel);
    }

    public override void DragonItemsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.DragonItemsRemoved(view);

        if (view != null && view.gameObject != null)
        {
            // Removed item views are destroyed, not kept for reuse.
            Destroy(view.gameObject);
        }
    }

    public override uFrame.MVVM.Views.ViewBase ExchangePacksCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // The model goes to the pool together with a factory that builds its view. Returning null
        // means the collection binding gets no view of its own.
        PoolPacks.AddModel(viewModel, (model) => InstantiateView(viewModel));
        return null;
    }
}
