using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

/// <summary>
/// One battle deck of the current battle type (UserBattleDeckService's CurrentBattleType and
/// Index): its five slots, one page dot a deck, the formation and the deck paging. Choosing heroes
/// happens in the hero deck screen, which edits the deck this one shows.
/// </summary>
public class HeroBattleDeckController : HeroBattleDeckControllerBase
{
    public override void InitializeHeroBattleDeck(HeroBattleDeckViewModel viewModel)
    {
        base.InitializeHeroBattleDeck(viewModel);
        viewModel.UserDeckProperty = new P<UserDeck>(viewModel, "UserDeck");
    }

    /// <summary>
    /// Reads the current deck of the battle type: a slot a place of the deck (its hero by user hero
    /// id, Set or None), a page a deck, and the deck's formation once the slots exist.
    /// </summary>
    public override void LoadBattleDeck(HeroBattleDeckViewModel viewModel)
    {
        base.LoadBattleDeck(viewModel);
        var service = Service<UserBattleDeckService>.Instance;
        viewModel.UserDecks = service.GetUserDecksByBattleType(service.CurrentBattleType);
        viewModel.UserDeck = service.GetCurrentDeck();
        viewModel.State = HeroBattleDeckState.Idle;
        if (viewModel.UserDeck == null)
        {
            return;
        }
        while (viewModel.Slots.Count < GameDefine.DefaultDeckSlot)
        {
            var newSlot = this.CreateViewModel<HeroDeckSlotViewModel>();
            newSlot.ClickHeroDeckSlot.Subscribe(command => viewModel.ExecuteClickBattleDeckSlot(newSlot));
            viewModel.Slots.Add(newSlot);
        }
        for (int i = 0; i < viewModel.Slots.Count; i++)
        {
            var slot = viewModel.Slots[i];
            // The deck numbers its places from 1.
            var heroSlot = viewModel.UserDeck.UserHeroIdList.FirstOrDefault(x => x.SlotIndex == i + 1);
            slot.Index = i;
            slot.IsEmpty = heroSlot == null;
            slot.State = heroSlot == null ? HeroDeckSlotState.None : HeroDeckSlotState.Set;
            slot.Id = heroSlot == null ? string.Empty : heroSlot.UserHeroId.ToString();
            if (heroSlot == null)
            {
                slot.UserHero = null;
            }
        }
        while (viewModel.Pages.Count < viewModel.UserDecks.Count)
        {
            viewModel.Pages.Add(this.CreateViewModel<DotViewModel>());
        }
        viewModel.TotalDeck = viewModel.UserDecks.Count;
        viewModel.CurrentDeck = service.Index;
        var formation = viewModel.UserDeck.UserFormation;
        if (formation != null && formation.MasterFormation != null)
        {
            viewModel.FormationType = formation.MasterFormation.Type;
            viewModel.NameDeck = formation.MasterFormation.Name;
        }
        viewModel.ExecuteLoadBattleDeckDone();
    }

    public override void LoadCurrentDeck(HeroBattleDeckViewModel viewModel)
    {
        base.LoadCurrentDeck(viewModel);
        LoadBattleDeck(viewModel);
    }

    /// <summary>
    /// A hero is picked (by user hero id): its slot can take it out, every other slot can take it
    /// in.
    /// </summary>
    public override void SelectBattleDeckSlot(HeroBattleDeckViewModel viewModel, string arg)
    {
        base.SelectBattleDeckSlot(viewModel, arg);
        bool inDeck = false;
        foreach (var slot in viewModel.Slots)
        {
            bool isSelected = !string.IsNullOrEmpty(arg) && slot.Id == arg;
            inDeck |= isSelected;
            slot.State = isSelected ? HeroDeckSlotState.Remove : HeroDeckSlotState.Add;
        }
        viewModel.State = inDeck ? HeroBattleDeckState.SelectFromDeck : HeroBattleDeckState.SelectFromBox;
    }

    /// <summary>
    /// On the battle prepare screen a slot opens the hero deck screen; the hero deck screen handles
    /// its own slot clicks.
    /// </summary>
    public override void ClickBattleDeckSlot(HeroBattleDeckViewModel viewModel, HeroDeckSlotViewModel arg)
    {
        base.ClickBattleDeckSlot(viewModel, arg);
        if (viewModel.ControlType == DeckControlType.HeroDeckBattlePrepare)
        {
            viewModel.ExecuteOpenHeroDeck();
        }
    }

    public override void OpenHeroDeck(HeroBattleDeckViewModel viewModel)
    {
        base.OpenHeroDeck(viewModel);
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_EDIT_DECK, () =>
        {
            Publish(new OpenScreenCommand { ContentType = typeof(HeroDeckViewModel) });
        });
    }

    public override void OpenFormation(HeroBattleDeckViewModel viewModel)
    {
        base.OpenFormation(viewModel);
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_FORMATION, () =>
        {
            Publish(new OpenScreenCommand
            {
                ContentType = typeof(FormationSpineViewModel),
                OnCreatedViewModel = vm => ((FormationSpineViewModel)vm).UserDeck = viewModel.UserDeck,
                ShowLoading = true
            });
        });
    }

    /// <summary>
    /// The server puts the user's strongest heroes in the deck; the deck is read again after.
    /// </summary>
    public override void AutoFormation(HeroBattleDeckViewModel viewModel)
    {
        base.AutoFormation(viewModel);
        EventNotifier<TutorialEvent>.Instance.Notify("OnClickAutoFormation");
        Service<UserDeckService>.Instance.AutoSortHeroesInDeck(viewModel.UserDeck, Service<UserBattleDeckService>.Instance.CurrentBattleType,
            res => viewModel.ExecuteLoadBattleDeck());
    }

    public override void DisbandDeck(HeroBattleDeckViewModel viewModel)
    {
        base.DisbandDeck(viewModel);
        Service<UserDeckService>.Instance.DisbandUserDeck(viewModel.UserDeck, res => viewModel.ExecuteLoadBattleDeck());
    }

    public override void PreviousBattleDeck(HeroBattleDeckViewModel viewModel)
    {
        base.PreviousBattleDeck(viewModel);
        MoveDeck(viewModel, -1);
    }

    public override void NextBattleDeck(HeroBattleDeckViewModel viewModel)
    {
        base.NextBattleDeck(viewModel);
        MoveDeck(viewModel, 1);
    }

    /// <summary>
    /// The decks go round: after the last comes the first.
    /// </summary>
    private void MoveDeck(HeroBattleDeckViewModel viewModel, int step)
    {
        if (viewModel.TotalDeck < 2)
        {
            return;
        }
        var service = Service<UserBattleDeckService>.Instance;
        service.CheckUpdateIndex((service.Index + step + viewModel.TotalDeck) % viewModel.TotalDeck);
        viewModel.ExecutePagingBattleDeck();
    }

    public override void PagingBattleDeck(HeroBattleDeckViewModel viewModel)
    {
        base.PagingBattleDeck(viewModel);
        LoadBattleDeck(viewModel);
    }
}
