/*
 * Builds the hero formation's battle-deck child view model, then loads the formations once the
 * deck reports that it is done. Initialization runs LoadComponents as a coroutine. That coroutine
 * marks one component as pending and subscribes to the deck's LoadBattleDeckDone. The done signal
 * brings the counter down, and at zero it runs LoadHeroFormation and publishes
 * CloseWaitingPopupCommand. Selecting a formation reloads the current deck and refreshes every
 * formation's selected state.
 */
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;

public class HeroFormationController : HeroFormationControllerBase
{
    public override void InitializeHeroFormation(HeroFormationViewModel viewModel)
    {
        base.InitializeHeroFormation(viewModel);

        // Subscribing is what starts the coroutine; its completion and error values are ignored.
        Observable
            .FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe(_ => { }, _ => { });
    }

    private IEnumerator LoadComponents(HeroFormationViewModel viewModel)
    {
        // The counter is set before subscribing, so the completion handler sees one pending
        // component, the battle deck.
        viewModel.loadingComponents = 1;

        var battleDeck = this.CreateViewModel<HeroBattleDeckViewModel>();
        battleDeck.ControlType = DeckControlType.None;
        viewModel.BattleDeck = battleDeck;

        // Each done signal calls LoadComponentsComplete; once the counter reaches zero, later
        // signals stop at its guard.
        battleDeck.LoadBattleDeckDone.Subscribe(command => {
            LoadComponentsComplete (viewModel);
        });

        yield return null;
    }

    private static void LoadComponentsComplete(HeroFormationViewModel viewModel)
    {
        // Example: on the first signal the counter goes from 1 to 0 and triggers the load; a
        // second signal sees 0 and returns.
        if (viewModel.loadingComponents < 1)
            return;

        viewModel.loadingComponents -= 1;
        if (viewModel.loadingComponents < 1) {
            viewModel.ExecuteLoadHeroFormation ();
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        }
    }

    public override void LoadHeroFormation(HeroFormationViewModel viewModel)
    {
        base.LoadHeroFormation(viewModel);

        // This skips loading while components are pending, because BattleDeck may not be ready
        // yet.
        if (viewModel.loadingComponents > 0)
            return;

        viewModel.BattleDeck.ExecuteLoadBattleDeck();

        var userDeck = viewModel.BattleDeck.UserDeck;
        foreach (var formationViewModel in viewModel.Formations)
        {
            // Each formation gets its user record by its type, then recomputes its selected state
            // against the deck's UserDeck.
            var userFormation = Service<UserFormationService>.Instance.GetUserFormationByType(formationViewModel.Type);
            formationViewModel.UserFormation = userFormation;
            formationViewModel.UpdateSelected(userDeck);
        }
    }

    public override void SelectHeroFormation(HeroFormationViewModel viewModel)
    {
        base.SelectHeroFormation(viewModel);

        // The current deck is reloaded first so that UpdateSelected compares against a fresh
        // UserDeck.
        viewModel.BattleDeck.ExecuteLoadCurrentDeck();

        var userDeck = viewModel.BattleDeck.UserDeck;
        foreach (var formationViewModel in viewModel.Formations)
        {
            formationViewModel.UpdateSelected(userDeck);
        }
    }
}
