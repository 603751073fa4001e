/*
 * Fills a deck panel with exactly five hero icons for the deck found by the current battle type
 * and the panel's SlotIndex. If no deck is found, the method returns before clearing, so any
 * earlier icons stay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMultiPanelDeckController : PlayerMultiPanelDeckControllerBase
{
    public PlayerMultiPanelDeckController()
    {
    }

    public override void InitializePlayerMultiPanelDeck(PlayerMultiPanelDeckViewModel viewModel)
    {
        base.InitializePlayerMultiPanelDeck(viewModel);
    }

    public override void LoadPanelDeckData(PlayerMultiPanelDeckViewModel viewModel)
    {
        base.LoadPanelDeckData(viewModel);


        var userDeck = Service<UserBattleDeckService>.Instance.GetUserDeckByBattleTypeAndIndex(
                    Service<UserBattleDeckService>.Instance.CurrentBattleType, viewModel.SlotIndex);
        Debug.Log("deck index: " + viewModel.SlotIndex);
        if (userDeck == null)
        {
            return;
        }
        viewModel.HeroIcons.Clear();
        for (int i = 0; i < 5; i++)
        {
            var heroViewmodel = this.CreateViewModel<HeroIconViewModel>();
            for (int j = 0; j < userDeck.UserHeroIdList.Count; j++)
            {

                var deckSlot = userDeck.UserHeroIdList[j];
                // Deck slot indices start at 1 while i starts at 0, so a deck entry with SlotIndex
                // 3 fills icon i = 2. A position with no matching entry still gets an icon, with
                // no Hero set, so gaps keep their place.
                if (deckSlot.SlotIndex - 1 == i)
                {
                    var userHero =
                        DataService<long, UserData>.Instance.Get<UserHero>(deckSlot.UserHeroId);
                    heroViewmodel.Hero = userHero;
                    break;
                }
            }
            viewModel.HeroIcons.Add(heroViewmodel);
        }
    }
}
