/*
 * Prepares the deck service for multiplayer and checks the player's decks before moving on to the
 * event list. The first bind loads the deck selection and marks the shared view model as
 * initialised; every later showing reloads it. Go refuses to continue while any deck of the
 * current battle type has no heroes.
 */
using UnityEngine;

public class LobbyDeckSelectionView : LobbyDeckSelectionViewBase
{
    public override uFrame.MVVM.Views.ViewBase PanelDecksCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void PanelDecksAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }

    public override void PanelDecksRemoved(uFrame.MVVM.Views.ViewBase view)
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
        // The flag lives on the view model, so a new view bound to an already loaded model skips
        // this first load.
        if (!LobbyDeckSelection.IsInited)
        {
            LoadWhenInitDone();
            LobbyDeckSelection.IsInited = true;
        }
    }

    private void LoadWhenInitDone()
    {
        // The service state is reset before the load command runs, because the load reads the
        // battle type, index and review mode from it.
        Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleMulti;
        Service<UserBattleDeckService>.Instance.Index = 0;
        Service<UserBattleDeckService>.Instance.IsReviewAllDeck = false;
        LobbyDeckSelection.ExecuteLoadDeckSelection();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (LobbyDeckSelection.IsInited && arg1)
        {
            LoadWhenInitDone();
        }
    }

    public void Go()
    {
        MasterBattleType battleType = Service<UserBattleDeckService>.Instance.CurrentBattleType;
        var listDeck = Service<UserBattleDeckService>.Instance.GetUserBattleDeckByBattleType(battleType).ListUserDeck;
        // The first deck with a null or empty hero list opens a retry popup and stops the method.
        // An empty deck list passes straight through to the event screen.
        foreach (var deck in listDeck)
        {
            if (deck.UserHeroIdList == null || deck.UserHeroIdList.Count <= 0)
            {
                uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("EditDeck_No_Hero_In_Deck_Realtime_Content")
                });
                return;
            }
        }
        uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenScreenCommand()
        {
            ContentType = typeof(LobbyEventViewModel)
        });    
    }
}
