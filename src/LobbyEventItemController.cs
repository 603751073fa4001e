/*
 * Copies the display name from the item's EventData into Name after the base load; EventData must
 * be set before this runs, since it is read directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LobbyEventItemController : LobbyEventItemControllerBase
{
    public LobbyEventItemController()
    {
    }

    public override void InitializeLobbyEventItem(LobbyEventItemViewModel viewModel)
    {
        base.InitializeLobbyEventItem(viewModel);
    }

    public override void LoadEventData(LobbyEventItemViewModel viewModel)
    {
        base.LoadEventData(viewModel);
        viewModel.Name = viewModel.EventData.Name;
    }
}
