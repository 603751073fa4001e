/*
 * Fills a lobby event list from master data. After the base load runs, the event list is emptied
 * and one item view model is created for each MasterBattleMultiEvent record. Each item carries its
 * record in EventData.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LobbyEventController : LobbyEventControllerBase
{
    public LobbyEventController()
    {
    }

    public override void InitializeLobbyEvent(LobbyEventViewModel viewModel)
    {
        base.InitializeLobbyEvent(viewModel);
    }

    public override void LoadAllEvent(LobbyEventViewModel viewModel)
    {
        base.LoadAllEvent(viewModel);

        viewModel.Events.Clear();
        var events = DataService<long, MasterData>.Instance.GetAll<MasterBattleMultiEvent>();
        foreach (var eventData in events)
        {
            var eventViewModel = this.CreateViewModel<LobbyEventItemViewModel>();
            eventViewModel.EventData = eventData;
            viewModel.Events.Add(eventViewModel);
        }
    }
}
