/*
 * Counts battle time down from _maxTime, starting from the tick held in _bufferTick once
 * _isStarting is set. When the time reaches zero, it ends the battle once with the state from
 * GetBattleStateWhenOverTime, idles the live heroes, pauses and prepares the save.
 */
using UnityEngine;

public class BattleLimitTimeViewModel : BattleLimitTimeViewModelBase
{
	protected bool _isOverTime;
	protected int _maxTime = 900;

	public override void InitBattle()
	{
		base.InitBattle();
		CurrentTime = _maxTime;
		_isOverTime = false;
	}

	public override void UpdateTick()
	{
		base.UpdateTick();

		int difTick = 0;
		if(_isStarting)
		{
			difTick = Tick - _bufferTick;
		}

		// For example, with TickInterval 0.1 and 100 ticks since the start, CurrentTime becomes
		// 900 - 10 = 890.
		CurrentTime = (int)(_maxTime - difTick * TickInterval);

		if (!_isOverTime)
		{
			if (CurrentTime <= 0)
			{
				// Thời gian đã hết mà chưa thắng thì là thua
				_isOverTime = true;
				this.BattleState = GetBattleStateWhenOverTime();

				foreach (HeroBattleViewModel hero in AllHeroes)
                {
                    if (hero.CanUse && !hero.IsDead)
                    {
                        hero.ActionIdle();
                    }
                }

				this.Execute(new PauseWhenQuitBattleCommand());

				this.PrepareSaveData();
			}
		}
	}

	protected virtual BattleState GetBattleStateWhenOverTime()
	{
		return BattleState.BattleIsLose;
	}
}
