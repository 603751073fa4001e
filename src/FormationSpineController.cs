using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller of the formation screen: it shows the current deck's heroes in each of the four
/// formations, fills the figures of the formation on the page, makes the page's formation the
/// deck's one on the server, and opens the upgrade popup.
/// </summary>
public class FormationSpineController : FormationSpineControllerBase
{
    public override void InitializeFormationSpine(FormationSpineViewModel viewModel)
    {
        base.InitializeFormationSpine(viewModel);
        viewModel.UserFormationProperty = new P<UserFormation>(viewModel, "UserFormation");
    }

    /// <summary>
    /// Takes the deck being edited, turns to the page of its formation and puts its heroes, by
    /// slot, into the hero list of every formation.
    /// </summary>
    public override void LoadCurrentDeck(FormationSpineViewModel viewModel)
    {
        base.LoadCurrentDeck(viewModel);

        viewModel.UserDeck = Service<UserBattleDeckService>.Instance.GetCurrentDeck();
        if (viewModel.UserDeck == null)
        {
            return;
        }

        viewModel.UserFormation = viewModel.UserDeck.UserFormation;
        if (viewModel.UserFormation != null)
        {
            viewModel.CurrentFormation = viewModel.FormationsType.IndexOf(viewModel.UserFormation.MasterFormation.Type);
        }
        viewModel.ExecuteLoadFormation();

        LoadHeroes(viewModel, viewModel.HerosBasic, index => viewModel.NumBasicAdd = index);
        LoadHeroes(viewModel, viewModel.HerosBalanced, index => viewModel.NumBalancedAdd = index);
        LoadHeroes(viewModel, viewModel.HerosOffensive, index => viewModel.NumOffensiveAdd = index);
        LoadHeroes(viewModel, viewModel.HerosDefensive, index => viewModel.NumDefensiveAdd = index);

        viewModel.ExecuteLoadHerosComplete();
    }

    /// <summary>
    /// Fills the name, level, type, the number of front (defence) and back (attack) slots with the
    /// bonus each row gets at this level, the price of the next level and whether the deck uses
    /// this formation.
    /// </summary>
    public override void LoadFormation(FormationSpineViewModel viewModel)
    {
        base.LoadFormation(viewModel);

        var userFormation = viewModel.UserFormation;
        if (userFormation == null)
        {
            return;
        }
        var master = userFormation.MasterFormation;
        var formationService = Service<UserFormationService>.Instance;

        viewModel.Id = userFormation.Id.ToString();
        viewModel.Name = master.Name;
        viewModel.Type = master.Type;
        viewModel.Level = userFormation.Level;
        viewModel.NumFront = formationService.GetSlotsDefByFormationType(master.Type).Count;
        viewModel.NumBack = formationService.GetSlotsAtkByFormationType(master.Type).Count;

        var attr = master.GetAttr(userFormation.Level);
        viewModel.ValueFront = attr != null ? attr.DefUp : 0;
        viewModel.ValueBack = attr != null ? attr.AtkUp : 0;

        // GetAttr gives the last level for any level past it, so the last level is the highest.
        var next = userFormation.Level < master.FormationAttrs.Count ? master.GetAttr(userFormation.Level + 1) : null;
        viewModel.MaxLevel = next == null;
        viewModel.Price = next != null ? next.Gold : 0;

        viewModel.UpdateSelected(viewModel.UserDeck);
        viewModel.Description = viewModel.ComputeDescription();
    }

    /// <summary>
    /// Makes the formation of the page the deck's formation. Nothing is sent when the deck already
    /// uses it; the deck the server sends back replaces the local one.
    /// </summary>
    public override void SelectFormation(FormationSpineViewModel viewModel)
    {
        base.SelectFormation(viewModel);

        var userDeck = viewModel.UserDeck;
        var userFormation = viewModel.UserFormation;
        if (userDeck == null || userFormation == null || userDeck.UserFormationId == userFormation.Id)
        {
            viewModel.ExecuteLoadFormation();
            return;
        }

        var request = new DeckChangeFormationRequest
        {
            DeckId = userDeck.Id,
            FormationId = userFormation.Id
        };
        request.Request<DeckChangeFormationResponse>(res =>
        {
            var changed = res.UserDecks != null ? res.UserDecks.FirstOrDefault(x => x.Id == userDeck.Id) : null;
            userDeck.UserFormationId = changed != null ? changed.UserFormationId : userFormation.Id;
            viewModel.ExecuteLoadFormation();
        }, error =>
        {
            viewModel.ExecuteLoadFormation();
        });
    }

    /// <summary>
    /// Opens the upgrade popup for the formation of the page; once the player confirms, the
    /// upgrade is asked of the server and the page's figures are filled again.
    /// </summary>
    public override void UpgradeFormation(FormationSpineViewModel viewModel)
    {
        base.UpgradeFormation(viewModel);

        if (viewModel.UserFormation == null || viewModel.MaxLevel)
        {
            return;
        }

        Publish(new OpenPopupCommand
        {
            ContentType = typeof(UpgradeFormationViewModel),
            AfterShow = model =>
            {
                var popup = (UpgradeFormationViewModel)model;
                popup.UserFormation = viewModel.UserFormation;
                popup.FormationUpgrade = viewModel;
                // The formation now and at its next level: its bonuses, the price and the chance.
                var master = viewModel.UserFormation.MasterFormation;
                var now = master.GetAttr(viewModel.UserFormation.Level);
                var next = master.GetAttr(viewModel.UserFormation.Level + 1);
                popup.Type = master.Type;
                popup.Name = master.Name;
                popup.CurrentLevel = viewModel.UserFormation.Level;
                popup.ValueFront = now.DefUp;
                popup.ValueBack = now.AtkUp;
                popup.ValueFrontNext = next.DefUp;
                popup.ValueBackNext = next.AtkUp;
                popup.Price = next.Gold;
                popup.SuccessRate = next.SuccessRate;
                popup.CallbackUpgrade = formation =>
                {
                    Service<UserFormationService>.Instance.UpgradeFormation(formation.UserDeck, formation.UserFormation, res =>
                    {
                        formation.UserFormation = Service<UserFormationService>.Instance.Get(formation.UserFormation.Id);
                        formation.ExecuteLoadFormation();
                    });
                };
            }
        });
    }

    private void LoadHeroes(FormationSpineViewModel viewModel, ModelCollection<HeroAnimationViewModel> heroes, System.Action<int> setSlot)
    {
        heroes.Clear();
        foreach (var slot in viewModel.UserDeck.UserHeroIdList.Take(viewModel.MaxHero))
        {
            var hero = CreateViewModel<HeroAnimationViewModel>();
            hero.Hero = slot.UserHero;
            setSlot(slot.SlotIndex);
            heroes.Add(hero);
        }
    }
}
