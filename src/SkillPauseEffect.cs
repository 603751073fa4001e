using System.Collections;
using UnityEngine;

/// <summary>
/// Freezes game time for a short impact pause and restores BattleManager's time scale afterwards.
/// </summary>
public class SkillPauseEffect : Singleton<SkillPauseEffect>
{
	private System.Action _callBackOnUnpause;
	private float _timeCounter;
	public float defaultSkipTime = 0.2f;
	private bool _isPauseProgress;

	public bool IsPauseProgress
	{
		get { return _isPauseProgress; }
	}

	/// <summary>
	/// Starts a pause effect for the given time.
	/// </summary>
	public void OnPauseEffect(float pauseTime, System.Action callBackOnUnpause = null)
	{
		if(BattleManager.Instance.battleViewModel != null)
		{
		}

		// pauseTime arrives in milliseconds; e.g. 300 becomes 0.3 seconds.
		pauseTime = pauseTime / 1000f;

		// No more then one pause at the time!
		if (_isPauseProgress)
		{
			Debug.LogError("can not have more than one PauseTime at once");
			return;
		}
		
		// it looks better with pause
		if (pauseTime <= 0)
		{
			// Zero or negative input still yields a short pause of defaultSkipTime seconds.
			pauseTime = this.defaultSkipTime;
		}
		
		_callBackOnUnpause = callBackOnUnpause;
		
		// Resume after n seconds.
		StartCoroutine(ResumeAfterNSeconds(pauseTime));
		
		// The coroutine is started before timeScale is set to 0; it waits on end of frame and
		// unscaled time, so the zero scale does not stall it.
		Time.timeScale = 0.0f;
		
		_timeCounter = 0f;
		
		_isPauseProgress = true;
	}
	
	/// <summary>
	/// Resume time after n seconds.
	/// </summary>
	private IEnumerator ResumeAfterNSeconds(float timePeriod)
	{
		// Counts one frame's unscaled time per pass and restarts itself until the total reaches
		// timePeriod.
		yield return new WaitForEndOfFrame();
		
		_timeCounter += Time.unscaledDeltaTime; 
		
		if (_timeCounter < timePeriod)
		{
			StartCoroutine(ResumeAfterNSeconds(timePeriod));
		}
		else
		{
			// Restores BattleManager's current scale rather than the value before the pause.
			Time.timeScale = BattleManager.Instance.TimeScale;
			_timeCounter = 0f;
			_isPauseProgress = false;
			
			if(_callBackOnUnpause != null)
			{
                _callBackOnUnpause();
			}
		}
	}
}
