/*
 * Runs a dungeon-stage battle. Conversation checks are keyed by the stage and the current enemy
 * wave, and background, music, waves and the result all come from the stage data. Stages flagged
 * IsTimeDeath get a limit from TimeLimit, counted against CurrentTime or CurrentTurn depending on
 * IsTurn. UpdateTick and CheckCurrentTurn only raise flags. CheckTurnForTeam then calls
 * CheckContitionToEndBattle, which either declares a win or, on battle-attack stages, boosts the
 * enemies and gives them the turn, while FindTargets aims them at every player hero. Recover
 * extends the limit and undoes the boost, and MoveNextWave rebases a turn limit between waves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleDungeonViewModel : BattleDungeonViewModelBase
{
	/// <summary>
	/// Raised by UpdateTick once CurrentTime reaches _maxTime on time-limited stages, and cleared
	/// again by Recover.
	/// </summary>
	protected bool _isOverTime;
	protected bool _isBattleAttack;
	/// <summary>
	/// Raised by CheckCurrentTurn once CurrentTurn reaches _limitTurn on turn-limited stages;
	/// Recover clears it.
	/// </summary>
	private bool _isCheckLimited;
	private int _limitTurn;
	/// <summary>
	/// True once the limit has been handled. It keeps the enemy boost from being added twice,
	/// switches FindTargets to forced targeting for enemy casters and is exposed as IsForceBattle
	/// until Recover resets it.
	/// </summary>
	private bool _hasCheckEndBattle;

	protected int _maxTime = 900;
	/// <summary>
	/// Added to every enemy's Patk and Matk when the limit is handled on battle-attack stages, and
	/// subtracted again by Recover.
	/// </summary>
	private int _bonusDamage = 100000;

	public BattleDungeonInputData BattleDungeonInputData
	{
		get
		{
			return (BattleDungeonInputData)BattleInputData;
		}
		set
		{
			BattleInputData = value;
		}
	}

	/// <summary>
	/// Each HasShowConversation override passes the stage id and the id of team 2's current wave,
	/// which must be a WaveBattleEnemy, with its own StoryInWaveType; only this Opening check
	/// passes true as the last argument.
	/// </summary>
	public override bool HasShowConversationOpening(System.Action callback)
	{
		WaveBattleEnemy wave = WavesTeam2[CurrentWave] as WaveBattleEnemy;
		var waveId = wave.MasterWave.Id;
		var stageId = BattleDungeonInputData.MasterDungeonStage.Id;

		return Singleton<ConversationManager>.Instance.OnCheckWaveDungeon(stageId, waveId, StoryInWaveType.Opening, callback, true);
	}

	public override bool HasShowConversationStart(System.Action callback)
	{
		WaveBattleEnemy wave = WavesTeam2[CurrentWave] as WaveBattleEnemy;
		var waveId = wave.MasterWave.Id;
		var stageId = BattleDungeonInputData.MasterDungeonStage.Id;

		return Singleton<ConversationManager>.Instance.OnCheckWaveDungeon(stageId, waveId, StoryInWaveType.Start, callback, false);
	}

	public override bool HasShowConversationAppear(System.Action callback)
	{
		WaveBattleEnemy wave = WavesTeam2[CurrentWave] as WaveBattleEnemy;
		var waveId = wave.MasterWave.Id;
		var stageId = BattleDungeonInputData.MasterDungeonStage.Id;

		return Singleton<ConversationManager>.Instance.OnCheckWaveDungeon(stageId, waveId, StoryInWaveType.Appeared, callback, false);
	}

	public override bool HasShowConversationEnemyAppear(System.Action callback)
	{
		WaveBattleEnemy wave = WavesTeam2[CurrentWave] as WaveBattleEnemy;
		var waveId = wave.MasterWave.Id;
		var stageId = BattleDungeonInputData.MasterDungeonStage.Id;

		return Singleton<ConversationManager>.Instance.OnCheckWaveDungeon(stageId, waveId, StoryInWaveType.EnemyAppeared, callback, false);
	}

	public override bool HasShowConversationClear(System.Action callback)
	{
		WaveBattleEnemy wave = WavesTeam2[CurrentWave] as WaveBattleEnemy;
		var waveId = wave.MasterWave.Id;
		var stageId = BattleDungeonInputData.MasterDungeonStage.Id;

		return Singleton<ConversationManager>.Instance.OnCheckWaveDungeon(stageId, waveId, StoryInWaveType.Cleared, callback, false);

	}

	public override bool HasShowConversationAfterClear(System.Action callback)
	{
		WaveBattleEnemy wave = WavesTeam2[CurrentWave] as WaveBattleEnemy;
		var waveId = wave.MasterWave.Id;
		var stageId = BattleDungeonInputData.MasterDungeonStage.Id;

		return Singleton<ConversationManager>.Instance.OnCheckWaveDungeon(stageId, waveId, StoryInWaveType.AfterCleared, callback, false);
	}

	public override bool HasShowConversationCheer(System.Action callback)
	{
		WaveBattleEnemy wave = WavesTeam2[CurrentWave] as WaveBattleEnemy;
		var waveId = wave.MasterWave.Id;
		var stageId = BattleDungeonInputData.MasterDungeonStage.Id;

		return Singleton<ConversationManager>.Instance.OnCheckWaveDungeon(stageId, waveId, StoryInWaveType.Cheer, callback, false);
	}

	public override bool HasShowConversationEnding(System.Action callback)
	{
		WaveBattleEnemy wave = WavesTeam2[CurrentWave] as WaveBattleEnemy;
		var waveId = wave.MasterWave.Id;
		var stageId = BattleDungeonInputData.MasterDungeonStage.Id;

		return Singleton<ConversationManager>.Instance.OnCheckWaveDungeon(stageId, waveId, StoryInWaveType.Ending, callback, false);
	}

	protected override void SaveData()
	{
		battleResultData = new BattleDungeonResultData();
		var battleData = (BattleDungeonResultData)battleResultData;
		battleData.BattleInputData = this.BattleDungeonInputData;
		battleData.Leader = this.LeaderOfTeam1;
		battleData.LeaderHelper = this.BattleDungeonInputData.LeaderHelper;
		battleData.Battle = this;
		battleData.BattleType = this.BattleType;
		battleData.Time = this.CurrentTime;
		battleData.BattleResult = this.ConvertFromBattleStateToBattleResult(this.BattleState);
		battleData.DifficultyType = this.BattleDungeonInputData.DifficultyType;
		// Only BattleIsWin picks the win view; every other state gets the lose view.
		battleData.ViewName = this.BattleState == BattleState.BattleIsWin ? "BattleDungeonWinView" : "BattleDungeonLoseView";
		battleData.UserDungeon = this.BattleDungeonInputData.UserDungeon;
		battleData.DungeonSchedule = this.BattleDungeonInputData.DungeonSchedule;
		battleData.MasterDungeonStage = this.BattleDungeonInputData.MasterDungeonStage;
		battleData.IsX2 = this.BattleDungeonInputData.IsX2;
		battleData.DungeonType = battleData.UserDungeon.Master.Type;

		if (battleData.DungeonType == DungeonType.Event)
		{
			battleData.PreEventPoint = battleData.UserDungeon.EventPoint;
		}

		if (battleData.LeaderHelper != null)
		{
			battleData.SummonFriendHelper = true;
		}
		else
		{
			battleData.SummonFriendHelper = false;
		}

		if (!IsFastBattle)
		{
			if (this.BattleState == BattleState.BattleIsWin)
			{
				BattleManager.Instance.RemoveCurrentBattle();
				CanResume = false;
			}

			// At LimitTickWhenReconnect the service save is skipped and the battle finishes at
			// once. Otherwise FinishBattleCommand runs only from the save callback, and
			// TestStuckBattle records whether that callback has returned.
			if (Tick == LimitTickWhenReconnect)
			{
				this.Execute(new FinishBattleCommand());
			}
			else
			{
				TestStuckBattle = "save battle dungeon";
				Service<BattleService>.Instance.SaveBattleDungeon(battleData, () =>
				{
					TestStuckBattle = "save battle dungeon done";
					this.Execute(new FinishBattleCommand());

				});
			}
		}
		else
		{
			this.Execute(new FinishBattleCommand());
		}
	}

	public override void LoadBGMusic()
	{
		long idStageMusic = this.BattleDungeonInputData.MasterDungeonStage.BackgroundMusic;
		// Music is chosen only while none is set: the stage's BackgroundMusic if it is positive,
		// otherwise the DungeonBattle setting.
		if (this.BackgroundMusicId == 0)
		{
			this.BackgroundMusicId = idStageMusic > 0 ? idStageMusic : Service<MasterSettingService>.Instance.GetMusicByType("DungeonBattle");
		}
	}

	public override void InitBattle()
	{
		base.InitBattle();

		// Stages without IsTimeDeath keep the defaults and never reach a limit; TimeLimit is a
		// time compared with CurrentTime when IsTurn is false, or a turn count when it is true.
		if (!BattleDungeonInputData.MasterDungeonStage.IsTimeDeath)
			return;

		if (!BattleDungeonInputData.MasterDungeonStage.IsTurn)
		{
			_isOverTime = false;
			_maxTime = BattleDungeonInputData.MasterDungeonStage.TimeLimit;
		}
		else
		{
			_limitTurn = BattleDungeonInputData.MasterDungeonStage.TimeLimit;
		}

		// Outside IsTimeDeath stages this stays false, so the limit path never boosts enemies
		// there.
		_isBattleAttack = BattleDungeonInputData.MasterDungeonStage.IsBattleAttack;
	}

	public override void UpdateTick()
	{
		base.UpdateTick();

		if (!BattleDungeonInputData.MasterDungeonStage.IsTimeDeath)
			return;

		if (!BattleDungeonInputData.MasterDungeonStage.IsTurn)
		{
			if (!_isOverTime)
			{
				// Only the flag is set here; its effects run later in CheckTurnForTeam. With
				// TimeLimit 60 it is raised on the tick where CurrentTime reaches 60.
				if (CurrentTime >= _maxTime)
				{
					_isOverTime = true;
				}
			}
		}
	}

	public override bool IsForceBattle
	{
		get
		{
			return _hasCheckEndBattle;
		}
	}

    protected override void CheckCurrentTurn()
    {
        if (!BattleDungeonInputData.MasterDungeonStage.IsTimeDeath)
            return;

        if (!BattleDungeonInputData.MasterDungeonStage.IsTurn)
            return;

        if (!_isCheckLimited)
        {
            if (CurrentTurn >= _limitTurn)
            {
                _isCheckLimited = true;
            }
        }
    }

    /// <summary>
    /// Runs before every team turn check but does nothing until a limit flag is up.
    /// </summary>
    private void CheckContitionToEndBattle()
    {
        if (!_isOverTime && !_isCheckLimited)
            return;

		// While a limit is up, each call drops both teams' stacked skills and strips player buffs.
		_team1StackSkill.Clear ();
		_team2StackSkill.Clear ();

        ClearBuffOfTeam1();

        if (_isBattleAttack)
        {
            // Guarded so that repeated calls before Recover do not add _bonusDamage again.
            if (!_hasCheckEndBattle)
            {
                for (int i = 0; i < HeroesEnemy.Count; i++)
                {
                    HeroBattleViewModel hero = HeroesEnemy[i];
                    hero.RemoveAllDeBuff();
                    hero.HeroStatsInfoDefault.Patk += _bonusDamage;
                    hero.HeroStatsInfoDefault.Matk += _bonusDamage;
                    hero.Rebuild();
                }
            }

            for (var i = 0; i < HeroesCanAttack.Count; i++)
            {
                HeroBattleViewModel hero = HeroesCanAttack[i];
                if (hero.IsTeam1)
                {
                    // The i-- makes the loop re-check the index the next element shifted into
                    // after RemoveAt.
                    HeroesCanAttack.RemoveAt(i--);
                }
            }

            // If no enemy was queued, the first usable, living, non-support enemy is queued so the
            // enemy side has an attacker.
            if (HeroesCanAttack.Count == 0)
            {
                HeroBattleViewModel hero = HeroesEnemy.FirstOrDefault(x => x.CanUse && !x.IsHeroSupport() && !x.IsDead);
                if (hero != null)
                {
                    HeroesCanAttack.Add(hero);
                }
                else
                {
                    Debug.Log("WTFFF????");
                }
            }

            // Chuyển lượt đánh cho quái
            IsTurnTeam1 = false;
        }
        else
        {
            // On other stages reaching the limit counts as a win, which also makes
            // CheckTurnForTeam skip the base turn logic.
            this.BattleState = BattleState.BattleIsWin;
        }

        _hasCheckEndBattle = true;
	}

	protected override void CheckTurnForTeam()
	{
		// The limit check must come first: if it set a win, BattleState is no longer BattleIsStart
		// and base turn selection is skipped.
		CheckContitionToEndBattle();

        if (this.BattleState != BattleState.BattleIsStart)
            return;

		base.CheckTurnForTeam();
	}

	private void ClearBuffOfTeam1()
	{
		for (var i = 0; i < Heroes.Count; i++)
		{
			HeroBattleViewModel hero = Heroes[i];
			hero.RemoveAllBuff(false);
			hero.Rebuild();
		}

		// Check if some heroes have effect Invisible while the buff apply is removed
		this.CheckHeroesCanInvisible();
	}

    public override bool FindTargets(LeaderBattleViewModel caster, SkillBattle skillBattle)
    {
        // After the limit is handled, an enemy caster skips its own targeting and gets every
        // usable, living, non-support hero in Heroes, with player buffs cleared before it casts.
        if (_hasCheckEndBattle && !caster.IsTeam1)
        {
            caster.MaxTargets.AddRange(Heroes.Where(x => x.CanUse && !x.IsHeroSupport() && !x.IsDead));
            caster.SkillWillCast = skillBattle;
            this.ClearBuffOfTeam1();
            return true;
        }

        return caster.FindTargets(skillBattle);
    }

	// Some heroes can be dead
	public override void Recover()
	{
		if (BattleDungeonInputData.MasterDungeonStage.IsTimeDeath)
		{
			if (!BattleDungeonInputData.MasterDungeonStage.IsTurn)
			{	
				// Time mode extends only after overtime on a battle-attack stage, by half of
				// TimeLimit using integer division: TimeLimit 61 at CurrentTime 70 gives _maxTime
				// 100.
				if (_isOverTime && _isBattleAttack)
				{
					_maxTime = CurrentTime + BattleDungeonInputData.MasterDungeonStage.TimeLimit / 2;
					_isOverTime = false;
				}
			}
			else
			{
				// Turn mode extends without checking _isBattleAttack: limit 20 reached at turn 20
				// becomes 30, and the flag is cleared either way.
				if (_isCheckLimited)
				{
					_limitTurn = CurrentTurn + BattleDungeonInputData.MasterDungeonStage.TimeLimit / 2;
				}
					
				_isCheckLimited = false;
			}

			if (_hasCheckEndBattle)
			{
				// Subtracts the _bonusDamage that CheckContitionToEndBattle adds, strips buffs and
				// rebuilds each enemy before the guard flag is reset.
				for (int i = 0; i < HeroesEnemy.Count; i++)
				{
					HeroBattleViewModel hero = HeroesEnemy[i];
					hero.HeroStatsInfoDefault.Patk -= _bonusDamage;
					hero.HeroStatsInfoDefault.Matk -= _bonusDamage;
					hero.RemoveAllBuff(false);
					hero.Rebuild();
				}
			}

			_hasCheckEndBattle = false;
		}

		base.Recover();
	}

	protected override void LoadInputData()
	{
		// The cast requires the shared BattleManager input to be a BattleDungeonInputData.
		BattleDungeonInputData = (BattleDungeonInputData)BattleManager.Instance.BattleInputData;
		SummonLeader = BattleDungeonInputData.LeaderSummonFriend;
		LeaderHelper = BattleDungeonInputData.LeaderHelper;
		PowerTeam1 = BattleInputData.PowerTeam1;
		PowerTeam2Atk = BattleInputData.PowerTeam2Atk;
		PowerTeam2Hp = BattleInputData.PowerTeam2Hp;
		PowerTeam2Spd = BattleInputData.PowerTeam2Spd;
		PowerTeam2Def = BattleInputData.PowerTeam2Def;
	}
	
	protected override void AddBackgroundData()
	{
		BackgroundAssetBundles.AddRange(BattleDungeonInputData.MasterDungeonStage.ListBackground);
		GroundAssetBundles.AddRange(BattleDungeonInputData.MasterDungeonStage.ListGround);
		FrontgroundAssetBundles.AddRange(BattleDungeonInputData.MasterDungeonStage.ListFrontground);
		MidgroundAssetBundles.AddRange(BattleDungeonInputData.MasterDungeonStage.ListMidground);
		BackgroundEnvironmentId = BattleDungeonInputData.MasterDungeonStage.Environment;
	}
	
	protected override List<long> GetWavesId()
	{
		return BattleDungeonInputData.MasterDungeonStage.Waves;
	}

	protected override void CreateTotalAlly()
	{
		CreateWaveForTeam1(BattleDungeonInputData.UserDeck, Service<UserInfoService>.Instance.UserInfo);
	}

	public override void MoveNextWave(MoveNextWaveCommand command)
	{
		if (BattleDungeonInputData.MasterDungeonStage.IsTimeDeath)
		{
			if (BattleDungeonInputData.MasterDungeonStage.IsTurn)
			{
				// Rebases the limit by the turns already used: limit 20 at turn 8 becomes 13. It
				// is skipped at turn 0, which would otherwise raise the limit by one.
				if (CurrentTurn > 0)
					_limitTurn = _limitTurn - CurrentTurn + 1;
			}
		}

		base.MoveNextWave(command);
	}
}
