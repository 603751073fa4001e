/*
 * Runs the view model's OnShow command each time the popup becomes visible. It destroys the
 * GameObject of every child view removed from the normal, event or button lists, so removed
 * entries leave the scene.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class DungeonSchedulePopupView : DungeonSchedulePopupViewBase
{
	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);

	}

	public override void Bind()
	{
		base.Bind();

	}

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if(arg1) ExecuteOnShow();
    }

    public override void ListNormalRemoved(ViewBase view)
    {
        base.ListNormalRemoved(view);
        // Same handling in all three lists: the removed view's object is destroyed, so the scene's
        // child objects stay in step with their collections.
        GameObject.Destroy(view.gameObject);
    }

    public override void ListEventRemoved(ViewBase view)
    {
        base.ListEventRemoved(view);
        GameObject.Destroy(view.gameObject);
    }

    public override void ListButtonRemoved(ViewBase view)
    {
        base.ListButtonRemoved(view);
        GameObject.Destroy(view.gameObject);
    }
}
