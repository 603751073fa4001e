/*
 * Drives a hero ranking screen made of MaxSlot animated slots followed by MaxSlot icon slots.
 * Initialization fills both slot lists with coroutines that add one slot per frame. LoadArena and
 * LoadRaid set IsArenaRanking and spread the matching hero list over the slots in order.
 * SwitchRanking requests the ranking that is not showing, and its callback stores the list and
 * runs the matching load command, which flips IsArenaRanking.
 */
using System.Collections;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using JetBrains.Annotations;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

public partial class HeroRankingScreenController : HeroRankingScreenControllerBase
{
    /// <summary>アニメして出るモンスターの最大スロット。</summary>
    private const int MaxSlot = 5;

    /// <summary>
    /// Initializes the ranking screen.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public override void InitializeHeroRankingScreen(HeroRankingScreenViewModel viewModel)
    {
        base.InitializeHeroRankingScreen(viewModel);

        // The two coroutines run side by side, and the lists are complete only after MaxSlot
        // frames, so a load run sooner fills only the slots that already exist.
        MainThreadDispatcher.StartCoroutine(this.InitHeroAnimSlots(viewModel));
        MainThreadDispatcher.StartCoroutine(InitHeroIconSlots(viewModel));
    }

    /// <summary>
    /// Initializes the hero animation slots.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    /// <returns>IE.</returns>
    private IEnumerator InitHeroAnimSlots(HeroRankingScreenViewModel viewModel)
    {
        for (var i = 0; i < MaxSlot; ++i)
        {
            var heroAnim = this.CreateViewModel<HeroRankingAnimViewModel>();
            // Slot 0 is the largest at scale 2.0, slots 1 and 2 use 1.6 and slots 3 and 4 use 1.2;
            // a MaxSlot above 5 would leave later slots at their default scale.
            switch (i)
            {
                case 0:
                    heroAnim.Scale = 2.0f;
                    break;
                case 1:
                case 2:
                    heroAnim.Scale = 1.6f;
                    break;
                case 3:
                case 4:
                    heroAnim.Scale = 1.2f;
                    break;
            }

            viewModel.HeroAnims.Add(heroAnim);
            // Yielding after each Add spreads slot creation over frames, one slot per frame.
            yield return null;
        }
    }

    /// <summary>
    /// Initializes the hero icon slots.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    /// <returns>IE.</returns>
    private IEnumerator InitHeroIconSlots(HeroRankingScreenViewModel viewModel)
    {
        for (var i = 0; i < MaxSlot; ++i)
        {
            var heroIcon = this.CreateViewModel<HeroRankingIconViewModel>();
            viewModel.HeroIcons.Add(heroIcon);
            yield return null;
        }
    }

    /// <summary>
    /// Loads the arena.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public override void LoadArena(HeroRankingScreenViewModel viewModel)
    {
        base.LoadArena(viewModel);
        // Setting the flag before loading makes a later SwitchRanking request the raid list.
        viewModel.IsArenaRanking = true;
        Load(viewModel, viewModel.ArenaHeros);
    }

    /// <summary>
    /// Loads the raid.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public override void LoadRaid(HeroRankingScreenViewModel viewModel)
    {
        base.LoadRaid(viewModel);
        viewModel.IsArenaRanking = false;
        Load(viewModel, viewModel.RaidHeros);
    }

    /// <summary>
    /// Loads the specified view model.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    /// <param name="userHeroes">The user hero.</param>
    private void Load(HeroRankingScreenViewModel viewModel, List<HeroRank> userHeroes)
    {
        // num is the displayed rank and keeps counting from the animated slots into the icon
        // slots, while index walks the same hero list across both loops.
        var index = 0;
        var num = 1;
        foreach (var heroAnim in viewModel.HeroAnims)
        {
            heroAnim.Num = num;
            num++;
            // Slots past the end of the list get a null HeroRank: with 3 heroes, animated slots 1
            // to 3 get heroes, slots 4 and 5 and every icon slot get null, and Num still runs from
            // 1 to 10.
            heroAnim.HeroRank = (index < userHeroes.Count ? userHeroes[index] : null);
            index++;
        }

        foreach (var heroIcon in viewModel.HeroIcons)
        {
            heroIcon.Num = num;
            num++;
            heroIcon.HeroRank = (index < userHeroes.Count ? userHeroes[index] : null);
            index++;
        }
    }

    /// <summary>
    /// Switch between raid and arena
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    public override void SwitchRanking(HeroRankingScreenViewModel viewModel)
    {
        base.SwitchRanking(viewModel);

        // The switch is ignored while the background is still loading.
        if (viewModel.IsLoadingBackground)
        {
            return;
        }

        // The request is for the ranking not shown now, so an arena view asks for the raid list.
        if (viewModel.IsArenaRanking)
        {
            var request = new RaidHeroRankingRequest();
            request.Request<RaidHeroRankingResponse>(response =>
            {
                // The list is stored before LoadRaid runs, so the load fills the slots with the
                // new response and sets IsArenaRanking to false.
                viewModel.RaidHeros = response.Rank;
                viewModel.ExecuteLoadRaid();
            });
        }
        else
        {
            var request = new ArenaHeroRankingRequest();
            request.Request<ArenaHeroRankingResponse>(response =>
            {
                // Same order as the raid branch: store the list first, then LoadArena sets the
                // flag to true and refills the slots.
                viewModel.ArenaHeros = response.Rank;
                viewModel.ExecuteLoadArena();
            });
        }
    }
}
