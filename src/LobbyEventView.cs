/*
 * Lists the available events as child views. They are loaded on first bind and again whenever the
 * view is shown afterwards, and views for removed events are destroyed together with their
 * GameObjects.
 */
using UnityEngine;

public class LobbyEventView : LobbyEventViewBase
{
    private bool IsInited;
    public override uFrame.MVVM.Views.ViewBase EventsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void EventsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }

    public override void EventsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        Object.Destroy(view.gameObject);
    }
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        LobbyEvent.ExecuteLoadAllEvent();
        // Set after the first load, so VisibleChanged does not reload before binding has finished.
        IsInited = true;
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (IsInited && arg1)
        {
            LobbyEvent.ExecuteLoadAllEvent();
        }
    }
}
