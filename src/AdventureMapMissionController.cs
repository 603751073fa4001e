/*
 * Drives one mission marker on the adventure map. LoadMissionData copies master mission and
 * chapter data into the view model and works out clear state, stars, whether the mission is open
 * and whether the hero stands there. For the hero's position it records the current location and
 * loads the leader's walking animation. Uncleared boss missions elsewhere get a boss animation.
 * OnClickMission opens the mission popup for open missions, and the popup's confirm runs
 * OnClickStartMission to set up the battle and open deck preparation.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UniRx;

public class AdventureMapMissionController : AdventureMapMissionControllerBase
{
    public AdventureMapMissionController () {}

    #region Implement

    public override void InitializeAdventureMapMission(AdventureMapMissionViewModel viewModel)
    {
        base.InitializeAdventureMapMission(viewModel);
    }

    public override void LoadMissionData(AdventureMapMissionViewModel viewModel)
    {
        base.LoadMissionData(viewModel);
        // Both look-ups use ids set on the view model beforehand; AdventureMapController sets
        // ChapterId and MissionId when it builds the markers.
        var mission = DataService<long, MasterData>.Instance.Get<MasterMission>(viewModel.MissionId);
        var chapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(viewModel.ChapterId);
        viewModel.MissionNo = mission.MissionNo;
        viewModel.MissionType = mission.MissionType;
        viewModel.ChapterNo = chapter.ChapterNo;
        viewModel.Name = mission.Name;
        viewModel.Description = mission.Description;
        viewModel.RequireStamina = mission.RequireStamina;
        viewModel.Status = Service<UserChapterService>.Instance.CheckMissionClear(viewModel.ChapterId, viewModel.MissionId, Service<UserChapterService>.Instance.DifficultyType) ? MissionStatus.Clear : MissionStatus.NonClear;
        viewModel.Stars = Service<UserChapterService>.Instance.GetMissionStar(viewModel.ChapterId, viewModel.MissionId);
        viewModel.IsEquipType = mission.IsEquip;
        viewModel.BadgeReward = mission.BadgeReward;
        // Open only when the mission is open in the current difficulty and its required mission
        // has been cleared.
        viewModel.IsOpen = Service<UserChapterService>.Instance.CheckMissionIsOpenWithDifficultMode(mission.Id, Service<UserChapterService>.Instance.DifficultyType)
                           && Service<UserChapterService>.Instance.CheckMissionClear(mission.RequireMission);
        // An open, uncleared mission is where the hero stands.
        viewModel.IsCurrentPosition = viewModel.IsOpen && viewModel.Status == MissionStatus.NonClear;
        long lastMissionId = Service<UserChapterService>.Instance.GetLastMission();
        var isLastMission = false;
        // A cleared mission also becomes the current position when it is the service's last
        // mission.
        if (viewModel.Status == MissionStatus.Clear && lastMissionId == mission.Id)
        {
            isLastMission = true;
            viewModel.IsCurrentPosition = true;
        }
        // Copies MissionPosition's x and y with z set to 0. AdventureMapController reads Position
        // when it turns the hero.
        viewModel.Position = new Vector3(viewModel.MissionPosition.x,viewModel.MissionPosition.y , 0);
        if (viewModel.IsCurrentPosition)
        {
            // The new CurrentLocation is filled from the service's own chapter, world and
            // difficulty, not from this view model's ids.
            Service<UserChapterService>.Instance.CurrentLocation = new CurrentLocation();
            Service<UserChapterService>.Instance.CurrentLocation.ChapterId = Service<UserChapterService>.Instance.ChapterId;
            Service<UserChapterService>.Instance.CurrentLocation.WorldId = Service<UserChapterService>.Instance.WorldId;
            Service<UserChapterService>.Instance.CurrentLocation.DifficultyType = Service<UserChapterService>.Instance.DifficultyType;

            HeroAnimationViewModel heroAnimationViewModel = this.CreateViewModel<HeroAnimationViewModel>();
            viewModel.HeroAnimation = heroAnimationViewModel;
            // The leader arrives through a callback. When it is null, the first or default user
            // hero is shown instead. Either way, the story check is published after the animation
            // load starts.
            Service<UserInfoService>.Instance.GetMyLeader(leader =>
            {
                if (leader != null)
                {
                    viewModel.HeroAnimation.Hero = leader;
                    // The subscription is made before ExecuteOnLoadAnimation, so a completion
                    // raised during that call is still seen and switches the hero to walking.
                    viewModel.HeroAnimation.OnLoadComplete.Subscribe(command =>
                    {
                        OnLoadHeroCompleted(command.Sender as HeroAnimationViewModel);
                    });
                    viewModel.HeroAnimation.ExecuteOnLoadAnimation(leader);
                }
                else
                {
                    UserHero defaultHero = Service<HeroService>.Instance.GetUserHeroFirstOrDefault();
                    viewModel.HeroAnimation.Hero = defaultHero;
                    viewModel.HeroAnimation.OnLoadComplete.Subscribe(command =>
                    {
                        OnLoadHeroCompleted(command.Sender as HeroAnimationViewModel);
                    });
                    viewModel.HeroAnimation.ExecuteOnLoadAnimation(defaultHero);
                }
                uFrameKernel.Instance.Publish(new CheckAdventureStoryCommand());
            });
            // Set after requesting the leader, without waiting for its callback.
            Service<UserChapterService>.Instance.HasCurrentPosition = true;
        }
        // A boss is shown only on an uncleared mission whose type is not Normal and where the hero
        // is not standing.
        if (viewModel.Status == MissionStatus.NonClear && viewModel.MissionType != AdventureMapMissionBossType.Normal && !viewModel.IsCurrentPosition)
        {
            var wave = Service<UserChapterService>.Instance.GetFinalMasterWaveOfMission(viewModel.MissionId);
            var heroEnemy = new HeroEnemy();
            // If several enemies are bosses, the last one wins. If there is none, heroEnemy keeps
            // its default MasterId and Rarity.
            foreach (var enemy in wave.Enemies)
            {
                if (enemy.IsBoss)
                {
                    heroEnemy.MasterId = enemy.EnemyId;
                    heroEnemy.Rarity = enemy.Rarity;
                }
            }
            HeroAnimationViewModel heroAnimationViewModel = this.CreateViewModel<HeroAnimationViewModel>();
            viewModel.BossAnimation = heroAnimationViewModel;
            // A mission avatar with a non-zero ResourceId takes precedence over the boss from the
            // final wave.
            if (mission.Avatar != null && mission.Avatar.ResourceId != 0)
            {
                viewModel.BossAnimation.ExecuteOnLoadMasterAnimation(mission.Avatar);
            }
            else
            {
                viewModel.BossAnimation.ExecuteOnLoadAnimation(heroEnemy);
            }
        }
    }

    public void OnLoadHeroCompleted(HeroAnimationViewModel viewModel)
    {
        // Handlers cast command.Sender with as, so a sender of another type arrives as null and is
        // ignored.
        if (viewModel == null)
        {
            return;
        }
        viewModel.ExecuteOnChangeAnimation("walk");
    }
 
    public override void OnClickMission(AdventureMapMissionViewModel viewModel)
    {
        base.OnClickMission(viewModel);
        // A click on a closed mission does nothing.
        if (viewModel.IsOpen)
        {
            // The popup opens only in the callback after the mission's resources are checked. The
            // tutorial event follows the popup's publish.
            Service<MasterResourceService>.Instance.CheckDownloadMission(viewModel.MissionId, () =>
            {
                uFrameKernel.Instance.Publish (new OpenPopupCommand 
                {
                    ContentType = typeof(MissionShowUpViewModel),
                    OnCreatedViewModel = model => {
                        var missionShowUpViewModel = (MissionShowUpViewModel)model;
                        missionShowUpViewModel.MissionId = viewModel.MissionId;
                        missionShowUpViewModel.Name = viewModel.Name;
                        missionShowUpViewModel.MissionStatus = viewModel.Status;
                        missionShowUpViewModel.Description = viewModel.Description;
                        missionShowUpViewModel.Difficulty = Service<UserChapterService>.Instance.DifficultyType;
                        // Confirming the popup runs OnClickStartMission with this marker's view
                        // model.
                        missionShowUpViewModel.ConfirmCallback = () =>
                        {
                            OnClickStartMission(viewModel);
                        };
                        missionShowUpViewModel.Stamina = viewModel.RequireStamina;
                    },
                });
                EventNotifier<TutorialEvent>.Instance.Notify("OnClickMission");
            });
        }
    }

    private void OnClickStartMission(AdventureMapMissionViewModel viewModel)
    {
        // When the chapter is closed in the current difficulty, an alert is formatted with the
        // mission id and then the chapter id, and nothing else is set up.
        if (!Service<UserChapterService>.Instance.CheckChapterIsOpen(viewModel.ChapterId, Service<UserChapterService>.Instance.DifficultyType))
        {
            uFrameKernel.Instance.Publish (new OpenAlertPopupCommand{
                Content = string.Format(Localize.Get ("ErrorCanNotOpenChapter"),
                viewModel.MissionId,
                viewModel.ChapterId)
            });
            return;
        }
        BattleManager.Instance.InputBattleCampaign (DataService<long, MasterData>.Instance.Get<MasterChapter> (viewModel.ChapterId),
            DataService<long, MasterData>.Instance.Get<MasterMission> (viewModel.MissionId),
            Service<UserChapterService>.Instance.DifficultyType,
            viewModel.Stars);
        // The deck service is set for a campaign battle starting at deck index 0 before the deck
        // preparation screen opens.
        Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleCampaign;
        Service<UserBattleDeckService>.Instance.Index = 0;
        Service<UserBattleDeckService>.Instance.IsReviewAllDeck = false;
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(HeroBattleDeckPrepareViewModel),
            OnCreatedViewModel = vm =>
            {
                // Cast with as, so a screen view model of another type skips the stamina copy.
                var viewmodel = vm as HeroBattleDeckPrepareViewModel;
                if (viewmodel != null)
                {
                    viewmodel.Stamina = viewModel.RequireStamina;
                }
            }
        });
        // Replaying a cleared mission records its chapter and mission ids on the service. A first
        // attempt only clears the replay flag and leaves those ids as they were.
        if (viewModel.Status == MissionStatus.Clear)
        {
            Service<UserChapterService>.Instance.IsPlayMissionAgain = true;
            Service<UserChapterService>.Instance.ChapterId = viewModel.ChapterId;
            Service<UserChapterService>.Instance.MissionId = viewModel.MissionId;
        } 
        else
        {
            Service<UserChapterService>.Instance.IsPlayMissionAgain = false;
        }
    }
	
	#endregion
}
