/*
 * Runs hero deck editing by joining a hero deck view model to its battle deck and to a hero box
 * list. Picking a hero in the box, or an occupied slot, stores its id in SelectedHeroId; the next
 * slot click sends that id to UserDeckService to insert or delete it. However that call ends,
 * UpdateDeckDone syncs the box's in-deck flag, clears the selection and reloads the battle deck.
 */
using System.Collections.Generic;

using System;
using System.Collections;

using UnityEngine;

using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UniRx;

public class HeroDeckController : HeroDeckControllerBase
{
    #region Initialize

    public override void InitializeHeroDeck(HeroDeckViewModel viewModel)
    {
        base.InitializeHeroDeck(viewModel);

        // The subscription is made before BattleDeck is assigned below, so the new battle deck
        // reaches OnChangeBattleDeck; null values are skipped.
        viewModel.BattleDeckProperty.Where(battleDeck => battleDeck != null)
                                   .Subscribe(battleDeck => { OnChangeBattleDeck(viewModel, battleDeck); });

        var battleDeckVM           = this.CreateViewModel<HeroBattleDeckViewModel>();
        viewModel.BattleDeck       = battleDeckVM;
        battleDeckVM.IsPreparingToStartBattle = false;

        // Binding Load Battle Deck Done
        battleDeckVM.LoadBattleDeckDone.Subscribe(command => { LoadComponentsComplete(viewModel, true); });
    }

    public override void InitCommonModel(HeroDeckViewModel viewModel, InitCommonModelCommand arg)
    {
        base.InitCommonModel(viewModel, arg);

        // Binding HeroBoxViewModel
        var heroBoxViewModel = LayerManagerViewModel.GetCommonViewModel(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxViewModel;
        if (heroBoxViewModel == null && viewModel.HeroBox == null)
            heroBoxViewModel = this.CreateViewModel<HeroBoxViewModel>();

        // The box is wired to this view model only when IsDifferenceParent reports a different
        // parent for it.
        if (heroBoxViewModel != null && heroBoxViewModel.IsDifferenceParent(viewModel))
        {
            heroBoxViewModel.ExecuteAttachBinding(viewModel);
            heroBoxViewModel.IsUseCustomList = false;
            heroBoxViewModel.ExecuteSetColumnOfBox(5);

            heroBoxViewModel.BindingLoadHeroComplete(viewModel, (model => { OnLoadHeroComplete(model as HeroDeckViewModel); }));
            heroBoxViewModel.BindingClickHeroInBox(viewModel, (model, icon) => { OnClickHeroInBox(model as HeroDeckViewModel, icon); });

            heroBoxViewModel.CallbackRefreshData = () =>
            {
                viewModel.SelectedHeroId = null;
                viewModel.BattleDeck.ExecuteLoadBattleDeck();
            };
        }
    }

    public void OnLoadHeroComplete(HeroDeckViewModel viewModel)
    {
        if (viewModel.HeroBox != null)
        {
            viewModel.HeroBox.ExecuteOnRefreshHero();
        }
    }

    IEnumerator LoadComponents(HeroDeckViewModel viewModel)
    {
        viewModel.loadingComponents = 1;
        yield return null;
    }

    static void LoadComponentsComplete(HeroDeckViewModel viewModel, bool loadDeck = false)
    {
        if (viewModel.loadingComponents < 1) return;
    }

    /// <summary>
    /// Recomputes IsInDeck for every hero in the box from the current UserDeck and clears IsNew,
    /// also updating the icon view model when one exists. HeroBox and BattleDeck.UserDeck must both
    /// be set.
    /// </summary>
    static void SetInDeckForHeroBox(HeroDeckViewModel viewModel)
    {
        List<HeroIconData> heroList = viewModel.HeroBox.HeroList;
        UserDeck userDeck           = viewModel.BattleDeck.UserDeck;
        for (int i = 0, iLen = heroList.Count; i < iLen; i ++)
        {
            var heroIconData  = heroList[i];
            heroIconData.IsInDeck = userDeck.CheckHeroInDeck(heroIconData.Hero.Id);
            heroIconData.IsNew     = false;

            if (heroIconData.ViewModel != null)
            {
                heroIconData.ViewModel.IsInDeck = heroIconData.IsInDeck;
                heroIconData.ViewModel.IsNew     = heroIconData.IsNew;
            }
        }
    }
    #endregion

    private void OnChangeBattleDeck(HeroDeckViewModel viewModel, HeroBattleDeckViewModel battleDeckViewModel)
    {
        battleDeckViewModel.ControlType = DeckControlType.HeroDeck;
        battleDeckViewModel.ClickBattleDeckSlot
                            .Where(command => command.Argument != null)
                            .Subscribe(command => { OnClickHeroInDeck(viewModel, command.Argument); });

        battleDeckViewModel.PagingBattleDeck.Subscribe(command => { SetInDeckForHeroBox(viewModel); });
    }

    private void OnClickHeroInBox(HeroDeckViewModel viewModel, HeroIconViewModel heroIcon)
    {
        SelectHero(viewModel, heroIcon.Hero.Id.ToString());
    }

    private void OnClickHeroInDeck(HeroDeckViewModel viewModel, HeroDeckSlotViewModel heroDeckSlot)
    {
        // A disabled slot is ignored entirely, without clearing ForceClickOneTime or sending the
        // tutorial event.
        if (heroDeckSlot.IsDisableOnClick())
            return;

        heroDeckSlot.ForceClickOneTime = false;
        EventNotifier<TutorialEvent>.Instance.Notify("OnClickHeroDeckSlot");

        // An empty slot with nothing selected has nothing to place or pick, so the click ends
        // after the tutorial notification.
        if (heroDeckSlot.State == HeroDeckSlotState.None && string.IsNullOrEmpty(viewModel.SelectedHeroId))
        {
            return;
        }

        string slotId = heroDeckSlot.Id;
        // The service takes a one-based slot number: a slot Index of 0 becomes 1, and 4 becomes 5.
        int index                  = heroDeckSlot.Index + 1;

        // With no selection, the click makes the slot's own Id the selection; with a selection, it
        // commits that hero to this slot.
        if(string.IsNullOrEmpty(viewModel.SelectedHeroId))
        {
            SelectHero(viewModel, slotId);
        }
        else
        {
            slotId = viewModel.SelectedHeroId;
            if (heroDeckSlot.State == HeroDeckSlotState.Remove)
            {
                // Both the success and the error callback run UpdateDeckDone, so the selection is
                // cleared and the deck reloaded either way; only success sets the tutorial
                // trigger.
                Service<UserDeckService>.Instance.DeleteHeroInDeck(viewModel.BattleDeck.UserDeck, slotId, res =>
                {
                    UpdateDeckDone(viewModel, heroDeckSlot.State);
                    TutorialTriggers.Set(TutorialTrigger.OnEditDeckSuccess);
                }, e => { UpdateDeckDone(viewModel, heroDeckSlot.State); });
            }
            else
            {
                // The selected id must parse as a long, or long.Parse throws before the service is
                // called.
                Service<UserDeckService>.Instance.InsertOrUpdateSlot(viewModel.BattleDeck.UserDeck, index, long.Parse(slotId),
                    res => {
                        UpdateDeckDone(viewModel, heroDeckSlot.State);
                        TutorialTriggers.Set(TutorialTrigger.OnEditDeckSuccess);
                    }, e => { UpdateDeckDone(viewModel, heroDeckSlot.State); }
                );
            }
        }
    }

    private void UpdateDeckDone(HeroDeckViewModel viewModel, HeroDeckSlotState state)
    {
        // Without a hero box this returns before clearing SelectedHeroId or reloading the deck.
        if (viewModel.HeroBox == null) return;
        List<HeroIconData> heroList = viewModel.HeroBox.HeroList;
        int iLen                    = heroList.Count;
        string selectedHeroId       = viewModel.SelectedHeroId;
        for (int i = 0; i < iLen; i++)
        {
            HeroIconData heroIconData = heroList[i];
            if (heroIconData != null && heroIconData.Hero != null && selectedHeroId.Equals(heroIconData.Hero.Id.ToString()))
            {
                // Only the first hero whose id text equals the selection is updated; it is marked
                // in the deck only when the slot state was Add, and any other state clears it.
                heroIconData.IsInDeck = state == HeroDeckSlotState.Add;
                if (heroIconData.ViewModel != null)
                {
                    heroIconData.ViewModel.IsInDeck = heroIconData.IsInDeck;
                }

                break;
            }
        }

        viewModel.SelectedHeroId = null;
        if (viewModel.BattleDeck != null)
        {
            viewModel.BattleDeck.ExecuteLoadBattleDeck();
        }
    }

    private void SelectHero(HeroDeckViewModel viewModel, string heroId)
    {
        string selectedHeroId = heroId;
        viewModel.SelectedHeroId = selectedHeroId;
        viewModel.BattleDeck.ExecuteSelectBattleDeckSlot(selectedHeroId);
    }

    public override void LoadHeroDeck(HeroDeckViewModel viewModel)
    {
        base.LoadHeroDeck(viewModel);
        // Order: reload the battle deck, have the box load its heroes, then resync the in-deck
        // flags from the deck.
        viewModel.BattleDeck.ExecuteLoadBattleDeck();
        if (viewModel.HeroBox != null)
        {
            viewModel.HeroBox.ExecuteOnLoadHero();
        }

        SetInDeckForHeroBox(viewModel);
    }
}
