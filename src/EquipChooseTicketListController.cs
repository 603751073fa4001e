using System.Collections.Generic;
using UniRx;

/// <summary>
/// The equips a select ticket offers: lists them, keeps the one the player taps, and claims it from
/// the ticket's mail.
/// </summary>
public class EquipChooseTicketListController : EquipChooseTicketListControllerBase
{
    /// <summary>
    /// Lists the offered equips again; the choice starts empty.
    /// </summary>
    public override void ReloadEquipTicketList(EquipChooseTicketListViewModel viewModel)
    {
        base.ReloadEquipTicketList(viewModel);
        viewModel.curentEquip = null;
        viewModel.equipsList.Clear();
        foreach (EquipChooseTicketInListViewModel equip in viewModel.lstEquip)
        {
            EquipChooseTicketInListViewModel offered = equip;
            offered.IsSelect = false;
            offered.SelectEquip.Subscribe(command => OnSelectEquip(viewModel, offered));
            offered.ExecuteLoadEquip();
            viewModel.equipsList.Add(offered);
        }
        viewModel.ExecuteOnLoadEquipComplete();
    }

    /// <summary>
    /// Claims the chosen equip, with the randomized stat the player picked; a full equip box stops
    /// the claim before anything is sent. On success the new equip is shown and the list closes.
    /// </summary>
    public override void ConfirmChooseEquip(EquipChooseTicketListViewModel viewModel)
    {
        base.ConfirmChooseEquip(viewModel);
        var chosen = viewModel.curentEquip as EquipChooseTicketInListViewModel;
        if (chosen == null || chosen.UserEquip == null)
        {
            return;
        }
        if (Service<EquipService>.Instance.CheckFullbox())
        {
            return;
        }
        var request = new ClaimMailSelectTicketRequest();
        request.UserMailId = viewModel.userMailId;
        request.IdRequest = chosen.UserEquip.MasterId;
        List<MasterStat> randomized = chosen.UserEquip.Master.RandomizedStats;
        if (randomized != null && chosen.randomStatIndex >= 0 && chosen.randomStatIndex < randomized.Count)
        {
            request.ChoosenEquipStat = randomized[chosen.randomStatIndex];
        }
        request.Request<ClaimMailSelectTicketResponse>(response =>
        {
            if (viewModel.OnCompleteAction != null)
            {
                viewModel.OnCompleteAction();
            }
            Publish(new OpenScreenCommand()
            {
                ContentType = typeof(ShowNewEquipAnimViewModel),
                OnCreatedViewModel = m =>
                {
                    var show = m as ShowNewEquipAnimViewModel;
                    if (show != null)
                    {
                        show.Equip = response.userEquip ?? chosen.UserEquip;
                    }
                }
            });
            Publish(new CloseScreenCommand()
            {
                ContentType = typeof(EquipChooseTicketListViewModel)
            });
        });
    }

    private void OnSelectEquip(EquipChooseTicketListViewModel viewModel, EquipChooseTicketInListViewModel equip)
    {
        foreach (EquipViewModel each in viewModel.equipsList)
        {
            each.IsSelect = each == equip;
        }
        viewModel.curentEquip = equip;
    }
}
