/*
 * Scripts the two tutorial battles on top of the normal battle flow, with isFirstStage choosing
 * between them. Several overrides return true when they take over the given callback, either by
 * showing a story conversation or by showing a hand cursor and storing a follow-up in
 * _callbackWhenFollowCursor. ClickOnSkill or ClickOnAuto later runs that follow-up once. In the
 * first stage, _indexTurnChange counts state changes after the fight starts, so the script can
 * pause on the second change in wave 0 and re-enable skill icons on the third. Global cooldowns,
 * auto-cast and turn order are also bent in the first stage. Stage data (formation, heroes, waves,
 * background, music) comes from MasterTutorialStage. Analytics are logged per wave.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class BattleTutorialViewModel : BattleTutorialViewModelBase
{
    /// <summary>
    /// Counts calls to CheckChangeBattleStateDone since StartFightWhenStartPassiveDone last reset
    /// it to 0; the first-stage script keys on the values 2 and 3.
    /// </summary>
    private int _indexTurnChange = 0;
    /// <summary>
    /// One-shot follow-up for the hand-cursor step, consumed by the first ClickOnSkill or
    /// ClickOnAuto call; null means no cursor step is waiting.
    /// </summary>
    private Action _callbackWhenFollowCursor = null;

    public BattleTutorialViewModel()
    {
        
    }

    public BattleTutorialInputData BattleTutorialInputData
    {
        get
        {
            return (BattleTutorialInputData)this.BattleInputData;
        }
        set
        {
            this.BattleInputData = value;
        }
    }

    /// <summary>
    /// Only the first stage has this conversation, so a true return means the callback will run
    /// when the story fades out.
    /// </summary>
    public bool HasShowConversationAfterFirstHeroTurn(System.Action callback)
    {
        if(this.BattleTutorialInputData.isFirstStage)
        {
            var masterTutorialSetting = Service<TutorialService>.Instance.GetSetting();
            ShowStory(masterTutorialSetting.StoryUseSkill, callback);
            return true;
        }
        return false;
    }

    /// <summary>
    /// In the second stage only, the StorySecondBattle1 conversation plays at wave 0; otherwise
    /// false is returned and the callback is not called here.
    /// </summary>
    public override bool HasShowConversationOpening(System.Action callback)
    {
        if(!this.BattleTutorialInputData.isFirstStage)
        {
            if(this.CurrentWave == 0)
            {
                var masterTutorialSetting = Service<TutorialService>.Instance.GetSetting();
                ShowStory(masterTutorialSetting.StorySecondBattle1, callback);
                return true;   
            }
        }
        return false;
    }

    /// <summary>
    /// In the second stage, any wave with a boss gets the StorySecondBattle2 conversation.
    /// </summary>
    public override bool HasShowConversationAppear(System.Action callback)
    {
        if(!this.BattleTutorialInputData.isFirstStage)
        {
            if(this.HasBossInWave(this.CurrentWave))
            {
                var masterTutorialSetting = Service<TutorialService>.Instance.GetSetting();
                ShowStory(masterTutorialSetting.StorySecondBattle2, callback);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The second stage's wave 0 waits for a skill or auto click instead of a story, and boss waves
    /// show StorySecondBattle3. The first stage shows StoryStartBattle at wave 0. In all other
    /// cases false is returned.
    /// </summary>
    public override bool HasShowConversationEnemyAppear(System.Action callback)
    {
        if(!this.BattleTutorialInputData.isFirstStage)
        {
            if(this.CurrentWave == 0)
            {
                Execute(new ShowOrHideHandCursorCommand()
                {
                    Argument = true
                });
                // Runs on the player's click: it enables the skill icons, hides the cursor, then
                // continues the caller's flow.
                this._callbackWhenFollowCursor = () => {
                    Execute(new SetEnableForListSkillBattleIconManagerCommand()
                    {
                        Argument = true
                    });
                    Execute(new ShowOrHideHandCursorCommand()
                    {
                        Argument = false
                    });
                    callback();
                };
                return true;
            }

            if(this.HasBossInWave(this.CurrentWave))
            {
                var masterTutorialSetting = Service<TutorialService>.Instance.GetSetting();
                ShowStory(masterTutorialSetting.StorySecondBattle3, callback);
                return true;
            }
            
        }
        else
        {
            if(this.CurrentWave == 0)
            {
                var masterTutorialSetting = Service<TutorialService>.Instance.GetSetting();
                ShowStory(masterTutorialSetting.StoryStartBattle, callback);
                return true;
            }
        }
        return false;
    }

    public override void InitBattle()
    {
        base.InitBattle();
        // Both teams may use skills from the start. The first stage also zeroes both global
        // cooldowns so the opening skill can be used at once.
        this._canUseSkillTeam1 = true;
        this._canUseSkillTeam2 = true;
        if(this.BattleTutorialInputData.isFirstStage)
        {
            this.GlobalCDTeam1 = 0;
            this._globalCDTeam2 = 0;
        }
    }

    public override void ResetAllGlobalCD()
    {
        // The first stage never falls back to the base reset; it sets the first-turn cooldown only
        // after at least one turn change while still in wave 0.
        if(this.BattleTutorialInputData.isFirstStage)
        {
            if(this._indexTurnChange > 0 && this.CurrentWave == 0)
            {
                this.GlobalCDTeam1 = this.GlobalCDFirstConstant;
                this._globalCDTeam2 = this.GlobalCDFirstConstant;
            }
        }
        else
        {
            base.ResetAllGlobalCD();
        }
    }

    protected override void StartFightWhenStartPassiveDone()
    {
        base.StartFightWhenStartPassiveDone();
        // Reset after the base start so the turn-change count begins at 0 for this fight.
        this._indexTurnChange = 0;
        if(this.BattleTutorialInputData.isFirstStage)
        {
            //push hero monster to first
            var firstMonster = this.HeroesCanAttack.FirstOrDefault(x => !x.IsTeam1);
            this.HeroesCanAttack.Remove(firstMonster);
            this.HeroesCanAttack.Insert(0, firstMonster);
            this.IsAutoCastForTeam2 = false;
        }
    }

    protected override void CheckChangeBattleStateDone()
    {
        // Counted before the state check, so non-start states advance the script too.
        this._indexTurnChange ++;
        // While the battle is not in BattleIsStart, the only action is to re-enable the skill
        // icons, and the turn does not flip.
        if(this.BattleState != global::BattleState.BattleIsStart)
        {
            Execute(new SetEnableForListSkillBattleIconManagerCommand()
            {
                Argument = true
            });
            return;
        }
        this.IsTurnTeam1 = !this.IsTurnTeam1;
        if(this.BattleTutorialInputData.isFirstStage)
        {
            // Second change in wave 0: this restores enemy auto-cast, pauses, and waits for a
            // click. The stored follow-up hides the icons and cursor, resumes, and checks the turn
            // again after a delay of 1.
            if(this._indexTurnChange == 2 && this.CurrentWave == 0)
            {
                this.IsAutoCastForTeam2 = true;
                this.PauseBattle(false);
                this._callbackWhenFollowCursor = () => {
                    Execute(new SetEnableForListSkillBattleIconManagerCommand()
                    {
                        Argument = false
                    });
                    Execute(new ShowOrHideHandCursorCommand()
                    {
                        Argument = false
                    });
                    this.ResumeBattle();
                    this.AddCallBack(1, this.CheckTurnForTeam);
                };
                // The cursor appears only after the skill-use story fades out; it is shown
                // directly if no story was played.
                if(!HasShowConversationAfterFirstHeroTurn(() => {
                    Execute(new ShowOrHideHandCursorCommand()
                    {
                        Argument = true
                    });
                }))
                {
                    Execute(new ShowOrHideHandCursorCommand()
                    {
                        Argument = true
                    });
                }
            }
            else
            {
                // The third change in wave 0 re-enables the skill icons before the normal turn
                // check.
                if(this._indexTurnChange == 3 && this.CurrentWave == 0)
                {
                    Execute(new SetEnableForListSkillBattleIconManagerCommand()
                    {
                        Argument = true
                    });
                }
                this.CheckTurnForTeam();
            }
            return;
        }
        this.CheckTurnForTeam();
    }

    public void ClickOnSkill()
    {
        if(this._callbackWhenFollowCursor != null)
        {
            // The field is cleared before invoking, so a second click does nothing, and an action
            // that stores a new follow-up is not wiped afterwards.
            var act = _callbackWhenFollowCursor;
            this._callbackWhenFollowCursor = null;
            act();
        }
    }

    public void ClickOnAuto()
    {
        if(this._callbackWhenFollowCursor != null)
        {
            var act = _callbackWhenFollowCursor;
            this._callbackWhenFollowCursor = null;
            act();
        }
    }

    protected override void SaveData()
    {   
        // Tutorial battles save nothing here. They quit and send a loading-screen event whose name
        // depends on the stage.
        Execute(new QuitCommand());         
        if(this.BattleTutorialInputData.isFirstStage)
        {
            EventNotifier<LoadingScreenEvent>.Instance.Notify("FinishBattleTutorial1");
        }
        else
        {
            EventNotifier<LoadingScreenEvent>.Instance.Notify("FinishBattleTutorial2");
        }
    }
    
    private void ShowStory(long storyId, System.Action onSuccess)
    {
        // A missing story row does not stall the script: onSuccess runs at once. Otherwise it runs
        // when the conversation view fades out.
        var masterStory = DataService<long, MasterData>.Instance.Get<MasterStory>(storyId);
        if(masterStory != null)
        {
            Singleton<ConversationManager>.Instance.OnShow(storyId, true);
            Singleton<ConversationManager>.Instance.ConversationView.OnFadeOutTrigger = onSuccess;
        }
        else
        {
            onSuccess();
        }
    }

    public override void LoadBGMusic ()
    {
        var musicId = this.BattleTutorialInputData.MasterTutorialStage.BackgroundMusic;
        // An already chosen music id is kept. A stage value of 0 or less falls back to the
        // "NormalBattle" music, for example.
        if (this.BackgroundMusicId == 0) {
            this.BackgroundMusicId = musicId > 0 ? musicId : Service<MasterSettingService>.Instance.GetMusicByType ("NormalBattle");
        }
    }

    protected override void OnFinishWave(int waveIndex)
    {
        base.OnFinishWave(waveIndex);
        if(this.BattleTutorialInputData.isFirstStage)
        {
            // In the first stage, only wave 0 has an analytics end event.
            if(waveIndex == 0)
                GoogleAnalyticHelper.Instance.LogTutorialEventEnd(GADefine.TutorialValues.Tutorial_battle_3);
        }
        else
        {
            // Second-stage waves 0, 1 and 2 map to tutorial battle steps 6, 7 and 8; later waves
            // log nothing.
            switch(waveIndex)
            {
                case 0:
                    GoogleAnalyticHelper.Instance.LogTutorialEventEnd(GADefine.TutorialValues.Tutorial_battle_6);
                    break;
                case 1:
                    GoogleAnalyticHelper.Instance.LogTutorialEventEnd(GADefine.TutorialValues.Tutorial_battle_7);
                    break;
                case 2:
                    GoogleAnalyticHelper.Instance.LogTutorialEventEnd(GADefine.TutorialValues.Tutorial_battle_8);
                    break;
            }
        }
    }

    protected override void LoadInputData()
    {
        this.BattleTutorialInputData = (BattleTutorialInputData)BattleManager.Instance.BattleInputData;
        // Forces the BOOST_SPEED preference to 1 whenever a tutorial battle loads.
        PlayerPrefs.SetInt(GameDefine.BOOST_SPEED, 1);

        // The power values come from the base BattleInputData set just above.
        this.PowerTeam1 = this.BattleInputData.PowerTeam1;
        this.PowerTeam2Atk = this.BattleInputData.PowerTeam2Atk;
        this.PowerTeam2Hp = this.BattleInputData.PowerTeam2Hp;
        this.PowerTeam2Spd = this.BattleInputData.PowerTeam2Spd;
        this.PowerTeam2Def = this.BattleInputData.PowerTeam2Def;
    }

    protected override void AddBackgroundData()
    {
        this.BackgroundEnvironmentId = this.BattleTutorialInputData.MasterTutorialStage.Environment;
        this.BackgroundAssetBundles.AddRange(this.BattleTutorialInputData.MasterTutorialStage.ListBackground);
        this.GroundAssetBundles.AddRange(this.BattleTutorialInputData.MasterTutorialStage.ListGround);
        this.FrontgroundAssetBundles.AddRange(this.BattleTutorialInputData.MasterTutorialStage.ListFrontground);
        this.MidgroundAssetBundles.AddRange(this.BattleTutorialInputData.MasterTutorialStage.ListMidground);
    }

    protected override void LoadOtherData()
    {
        this.IsAutoCastForTeam1 = false;
        // The player always casts manually. Enemies auto-cast only in the second stage, since the
        // first stage turns it on at the scripted turn change.
        this.IsAutoCastForTeam2 = !this.BattleTutorialInputData.isFirstStage;
    }

    protected override System.Collections.Generic.List<long> GetWavesId()
    {
        var masterStage = this.BattleTutorialInputData.MasterTutorialStage;
        return masterStage.Waves;
    }

    protected override void CreateTotalAlly()
    {
        var masterStage = this.BattleTutorialInputData.MasterTutorialStage;

        var formation = new UserFormation();
        // Formation id and level come from the stage data, not from a type lookup.
        formation.MasterId = masterStage.Formation;
        formation.Level = masterStage.FormationLevel;
        var waveBattleTeam1 = new WaveBattlePlayer();
        waveBattleTeam1.Formation = formation;

        this.CreateListUserFormation(waveBattleTeam1, formation);

        foreach (var player in masterStage.Heroes)
        {
            // Each stage slot is turned into a UserHero, and SlotIndex keeps the slot's own index
            // rather than a running counter.
            UserHero userHero = Service<BattleModelService>.Instance.GetUserHeroFromHeroSlot(player);
            waveBattleTeam1.HeroesData.Add(userHero);
            var heroBattleViewModel = this.CreateHeroViewModel(userHero, true);
            heroBattleViewModel.SlotIndex = player.SlotIndex;
            waveBattleTeam1.Heroes.Add(heroBattleViewModel);
        }

        this.WavesTeam1.Add(waveBattleTeam1);
    }

    public override void MoveNextWave(MoveNextWaveCommand command)
    {
        base.MoveNextWave(command);
        if(this.BattleTutorialInputData.isFirstStage)
        {
            // Screen events mirror OnFinishWave: wave 0 in the first stage, and waves 0 to 2 in
            // the second.
            if(this.CurrentWave == 0)
                GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.Tutorial_battle_3);
        }
        else
        {
            if(this.CurrentWave == 0)
                GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.Tutorial_battle_6);
            else if(this.CurrentWave == 1)
                GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.Tutorial_battle_7);
            else if(this.CurrentWave == 2)
                GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.Tutorial_battle_8);
        }
    }
}
