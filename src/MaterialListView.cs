/*
 * Material list screen. It reloads its data each time it becomes visible, creates and destroys tab
 * views as the tabs collection changes, and publishes a command to open the rank up screen.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class MaterialListView : MaterialListViewBase
{
	public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        // The list reloads only when shown, so changes made while it was hidden appear on the next
        // show.
        if (arg1)
        {
            MaterialList.ExecuteReloadMaterialList();
        }
    }

    public override ViewBase TabsCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void TabsRemoved(ViewBase view)
    {
        // The null checks skip the destroy call when the view or its object is already gone.
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }

    public void GotoRankUp()
    {
        // The screen to open is chosen by its view model type.
        Publish(new OpenScreenCommand
        {
            ContentType = typeof(MaterialRankupViewModel)
        });
    }
}
