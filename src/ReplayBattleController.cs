/*
 * Fills and closes the replay list popup. LoadReplayBattle rebuilds the Replays collection from
 * the battle service's arena replays. It creates one row view model per replay, holding the id,
 * both nicknames and the result as text, plus one hero icon view model per team slot, looked up in
 * master data. CloseReplayBattle publishes a close-popup command aimed at the list's content type.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;

public class ReplayBattleController : ReplayBattleControllerBase
{
    public override void InitializeReplayBattle(ReplayBattleViewModel viewModel)
    {
        base.InitializeReplayBattle(viewModel);
    }

    public override void LoadReplayBattle(ReplayBattleViewModel viewModel)
    {
        base.LoadReplayBattle(viewModel);

        // The list is cleared first, so each load replaces the list instead of adding duplicates.
        viewModel.Replays.Clear();

        var battleReplays = Service<BattleService>.Instance.GetAllBattleReplayArena();
        foreach (var battleReplay in battleReplays)
        {
            var replayBattle = this.CreateViewModel<ReplayBattleItemViewModel>();

            replayBattle.ReplayBattleId = battleReplay.Id.ToString();
            replayBattle.Username1 = battleReplay.UserInfo1.Nickname;
            replayBattle.Username2 = battleReplay.UserInfo2.Nickname;
            replayBattle.Result = battleReplay.Result.ToString();

            foreach (var heroesSlot1 in battleReplay.Team1.HeroesSlot)
            {
                var heroIcon = this.CreateViewModel<HeroReplayIconViewModel>();

                // The slot hero's master id selects the master hero record, whose icon value is
                // copied into the new icon view model.
                var masterHero = DataService<long, MasterData>.Instance.Get<MasterHero>(heroesSlot1.Hero.MasterId);
                heroIcon.Icon = masterHero.MasterHeroIcon;
                replayBattle.HeroesIcon.Add(heroIcon);
            }

            // The second team's icons go to HeroesEnemyIcon, while the first team's go to
            // HeroesIcon.
            foreach (var heroesSlot2 in battleReplay.Team2.HeroesSlot)
            {
                var heroIcon = this.CreateViewModel<HeroReplayIconViewModel>();

                var masterHero = DataService<long, MasterData>.Instance.Get<MasterHero>(heroesSlot2.Hero.MasterId);
                heroIcon.Icon = masterHero.MasterHeroIcon;
                replayBattle.HeroesEnemyIcon.Add(heroIcon);
            }            
            viewModel.Replays.Add(replayBattle);
        }
    }

    public override void CloseReplayBattle(ReplayBattleViewModel viewModel)
    {
        base.CloseReplayBattle(viewModel);

        uFrameKernel.Instance.Publish(new ClosePopupCommand()
        {
            ContentType = typeof(ReplayBattleViewModel)
        });
    }
}
