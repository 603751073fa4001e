/*
 * Shows one event entry, loads its data when bound, and opens the room lobby for that event when
 * picked.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using WebSocketSharp;

public class LobbyEventItemView : LobbyEventItemViewBase
{
    public Text Name;
    public override void NameChanged(string arg1)
    {
        // Null or empty names are ignored, leaving the previous label text.
        if (!arg1.IsNullOrEmpty())
        {
            Name.text = arg1;
        }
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
        LobbyEventItem.ExecuteLoadEventData();
    }

    public void GoToLobbyRoom()
    {
        // The chosen event id is stored on the lobby service, where room creation and editing read
        // it as MultiEventId.
        Service<LobbyService>.Instance.MultiEventId = LobbyEventItem.EventData.Id;
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(LobbyViewModel)
        });
    }
}
