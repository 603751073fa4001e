/*
 * LoadFormation copies the user formation and its master data into the view model. SelectFormation
 * and UpgradeFormation call the server and then refresh it. After an upgrade the formation is
 * fetched again from the service and LoadFormation runs again. The current deck is read from
 * UserBattleDeckService on each call rather than kept here.
 */
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// Controller of one formation card: it fills the card from its user formation, makes it the
/// current deck's formation and upgrades it.
/// </summary>
public class FormationController : FormationControllerBase
{
    public override void InitializeFormation(FormationViewModel viewModel)
    {
        base.InitializeFormation(viewModel);
    }

    public override void LoadFormation(FormationViewModel viewModel)
    {
        base.LoadFormation(viewModel);

        var userFormation = viewModel.UserFormation;
        if (userFormation == null)
        {
            return;
        }
        var master = userFormation.MasterFormation;
        var formationService = Service<UserFormationService>.Instance;

        viewModel.Name = master.Name;
        viewModel.Level = userFormation.Level;
        // Front counts the defence slots and back counts the attack slots of the formation's type.
        viewModel.NumFront = formationService.GetSlotsDefByFormationType(master.Type).Count;
        viewModel.NumBack = formationService.GetSlotsAtkByFormationType(master.Type).Count;

        var attr = master.GetAttr(userFormation.Level);
        viewModel.ValueFront = attr != null ? attr.DefUp : 0;
        viewModel.ValueBack = attr != null ? attr.AtkUp : 0;

        // The next level's attributes decide the cap: when GetAttr gives null for level plus one,
        // the card shows max level with price 0; otherwise the price is that level's Gold, e.g.
        // level 3 shows the Gold of level 4.
        var next = master.GetAttr(userFormation.Level + 1);
        viewModel.MaxLevel = next == null;
        viewModel.Price = next != null ? next.Gold : 0;

        viewModel.UpdateSelected(Service<UserBattleDeckService>.Instance.GetCurrentDeck());
        viewModel.Description = viewModel.ComputeDescription();
    }

    /// <summary>
    /// Makes this formation the current deck's one on the server; nothing is sent when the deck
    /// already uses it.
    /// </summary>
    public override void SelectFormation(FormationViewModel viewModel)
    {
        base.SelectFormation(viewModel);

        var userDeck = Service<UserBattleDeckService>.Instance.GetCurrentDeck();
        var userFormation = viewModel.UserFormation;
        if (userDeck == null || userFormation == null || userDeck.UserFormationId == userFormation.Id)
        {
            return;
        }

        new DeckChangeFormationRequest
        {
            DeckId = userDeck.Id,
            FormationId = userFormation.Id
        }.Request<DeckChangeFormationResponse>(res =>
        {
            // The server's copy of the deck wins; when the response lacks it, the requested
            // formation id is set locally instead.
            var changed = res.UserDecks != null ? res.UserDecks.FirstOrDefault(x => x.Id == userDeck.Id) : null;
            userDeck.UserFormationId = changed != null ? changed.UserFormationId : userFormation.Id;
            viewModel.UpdateSelected(userDeck);
        });
    }

    public override void UpgradeFormation(FormationViewModel viewModel)
    {
        base.UpgradeFormation(viewModel);

        if (viewModel.UserFormation == null || viewModel.MaxLevel)
        {
            return;
        }
        var userDeck = Service<UserBattleDeckService>.Instance.GetCurrentDeck();
        Service<UserFormationService>.Instance.UpgradeFormation(userDeck, viewModel.UserFormation, res =>
        {
            // The formation is fetched again by id, so LoadFormation reads the service's copy
            // after the upgrade.
            viewModel.UserFormation = Service<UserFormationService>.Instance.Get(viewModel.UserFormation.Id);
            LoadFormation(viewModel);
        });
    }
}
