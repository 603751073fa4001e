using System.Collections;
using UniRx;

/// <summary>
/// The hero menu's item list: the tickets the user holds, one row each (the materials have their
/// own list).
/// </summary>
public class GameItemListController : GameItemListControllerBase
{
    public override void LoadItemMenu(GameItemListViewModel viewModel)
    {
        base.LoadItemMenu(viewModel);
        // Disposes the previous load before starting another, so two loads never fill one list.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable.FromCoroutine(() => LoadItems(viewModel)).Subscribe(
            i => { }, () => { });
    }

    /// <summary>
    /// Rebuilds the rows from the user's tickets, in master order; a ticket the user has none of
    /// gets no row. The view fills its scroll list once SetList runs.
    /// </summary>
    private IEnumerator LoadItems(GameItemListViewModel viewModel)
    {
        viewModel.GameItemDatas.Clear();
        foreach (UserTicket ticket in Service<TicketService>.Instance.GetOrCreateAllUserTickets())
        {
            if (ticket.Number <= 0)
            {
                continue;
            }
            MasterTicket master = ticket.Master;
            viewModel.GameItemDatas.Add(new ItemData
            {
                Type = GetItemType(master),
                Name = master.Title,
                Description = master.Description,
                Icon = master.Icon,
            });
        }
        viewModel.ExecuteSetList();
        yield break;
    }

    private static GameItemType GetItemType(MasterTicket master)
    {
        switch (master.Type)
        {
            case TicketType.Stamina:
                return GameItemType.TicketStamina;
            case TicketType.DungeonOpen:
                return master.TypeDungeon == DungeonType.Event ? GameItemType.TicketDungeonEvent : GameItemType.TicketDungeon;
            case TicketType.DungeonX2:
                return GameItemType.TicketDungeonX2;
            default:
                return GameItemType.None;
        }
    }
}
