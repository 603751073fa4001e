/*
 * Fills and closes the mission popup. LoadMissionShowUp reads the master mission for the view
 * model's MissionId and sets its name, description, experience and first-clear reward label. It
 * then lists one enemy icon for each distinct enemy across the mission's waves. BackToMap closes
 * the top layer.
 */
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using System.Linq;
using UniRx;

public class MissionShowUpController : MissionShowUpControllerBase
{
    public MissionShowUpController () {}

    #region Implement
    public override void StartMission(MissionShowUpViewModel viewModel)
    {
        base.StartMission(viewModel);
    }

    public override void BackToMap(MissionShowUpViewModel viewModel)
    {
        base.BackToMap(viewModel);
        uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
    }

    public override void LoadMissionShowUp(MissionShowUpViewModel viewModel)
    {
        base.LoadMissionShowUp(viewModel);
        // Cleared first so that a repeated load does not duplicate icons.
        viewModel.Enemies.Clear();
        // A MissionId of 0 is looked up as mission 1.
        var masterMission = DataService<long, MasterData>.Instance.Get<MasterMission>(viewModel.MissionId == 0 ? 1 : viewModel.MissionId);
        viewModel.Name = masterMission.Name;
        viewModel.Description = masterMission.Description;
        viewModel.Exp = masterMission.Exp;
        // The reward name is shown only for an uncleared mission that still has a first-clear
        // reward to show. Otherwise the cleared label is used.
        if (viewModel.MissionStatus != MissionStatus.Clear && Service<UserChapterService>.Instance.IsShowFirstClearReward(viewModel.MissionId))
        {
            var masterReward = DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(masterMission.FirstClearReward);
            viewModel.FirstClearRewardName = Localize.Get("MissionShowUp_FirstClearReward_NotClear") + masterReward.Name;
        }
        else
        {
            viewModel.FirstClearRewardName = Localize.Get("MissionShowUp_FirstClearReward_Clear");
        }
        var enemyIds = new List<long>();
        foreach (var wave in masterMission.Waves)
        {
            var missionWave = DataService<long, MasterData>.Instance.Get<MasterWave>(wave.WaveId);
            // Waves missing from master data are skipped.
            if (missionWave == null)
                continue;
            foreach (var enemy in missionWave.Enemies)
            {
                // Enemies are de-duplicated by EnemyId across all waves, keeping the first entry's
                // rarity. Waves [A, B] and [B, C] give icons A, B, C.
                if (!enemyIds.Contains(enemy.EnemyId))
                {
                    enemyIds.Add(enemy.EnemyId);
                    var master = DataService<long, MasterData>.Instance.Get<MasterEnemy>(enemy.EnemyId);
                    var vm = this.CreateViewModel<EnemyIconViewModel>();
                    var heroEnemy = new HeroEnemy();
                    heroEnemy.Level = 1;
                    heroEnemy.Id = 0;
                    heroEnemy.MasterId = master.Id;
                    var heroStat = master.GetAttrs(enemy.Rarity);
                    // Rarity stays at its default when the master has no attributes for that
                    // rarity.
                    if (heroStat != null)
                    {
                        heroEnemy.Rarity = heroStat.Rarity;
                    }
                    viewModel.Enemies.Add(vm);
                    vm.Hero = heroEnemy;
                    vm.ExecuteOnInitMasterEnemyIcon();
                }
            }
        }
    }

    #endregion
}
