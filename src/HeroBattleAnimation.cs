/*
 * Plays one hero animation on a clock that Update advances. Each timed event fires through
 * Callback once its time is reached, and CallbackFinish fires when the duration runs out. The
 * constructor builds a time-sorted event list with a sound after every damage event, and Reset
 * copies it into the working list that CheckCallback consumes. CheckJumpAnimationForSkill edits
 * only the working list and the duration, so the next Reset restores both.
 */
using System;
using System.Collections.Generic;

public class HeroBattleAnimation
{
    //----------VARIABLES
    protected float _duration; //so thoi gian
    protected bool _isLoop; //lap lai khong
    protected bool _isFinish;
    protected List<MasterAnimationEvent> _applyTimeBasicList = new List<MasterAnimationEvent>();
    protected List<MasterAnimationEvent> _applyTimeList = new List<MasterAnimationEvent>();
    protected float _applyAnimationTime = 0.001f;

    protected List<MasterAnimationEvent> _bonusSound = new List<MasterAnimationEvent>();

    protected HeroBattleAnimation()
    {
    }

    //----------CONSTRUCTORS
    public HeroBattleAnimation(MasterAnimation animation, bool isLoop = false)
    {
        _isLoop = isLoop;
        _applyAnimationTime = 0;
        _duration = animation.Duration;
        MasterAnimation = animation;
        for (var i = 0; i < MasterAnimation.AllEvents.Count; i++)
        {
            var eventItem = MasterAnimation.AllEvents[i];
            if (eventItem.Type == MasterEventType.DealDamage)
            {
                // A damage event gets a sound event at its time plus its bonus delay, using its
                // sound id. These sounds are kept in _bonusSound so CheckJumpAnimationForSkill can
                // take them out again.
                var eventItemApplySound = new MasterAnimationEvent(eventItem.Time + eventItem.BonusTimeToUseSound,
                    MasterEventType.SoundEffect, eventItem.SoundId);
                _bonusSound.Add(eventItemApplySound);
                _applyTimeBasicList.Add(eventItemApplySound);
            } 
            
            _applyTimeBasicList.Add(eventItem);
        }

        // CheckCallback looks only at the first entry, so the list must stay sorted by time.
        _applyTimeBasicList.Sort((x, y) => x.Time.CompareTo(y.Time));
        _applyTimeList.Clear();
        _applyTimeList.AddRange(_applyTimeBasicList);
    }

    //=============================
    //------------------ Getter-Setter
    //=============================
    public MasterAnimation MasterAnimation { get; protected set; }

    public Action<MasterAnimationEvent> Callback { get; set; }
    public Action CallbackFinish { get; set; }
    public float CurrentAnimationTime => _applyAnimationTime;
    public float Duration => _duration;

    public float JumpToTime { get; set; }

    //=============================
    //------------------ General functions
    //=============================
    public void Reset()
    {
        // Finishing marks a non-looping animation as done, and Update then ignores it until Start;
        // a looping one keeps running from the start.
        if (!_isLoop)
        {
            _isFinish = true;
        }

        _applyAnimationTime = 0.001f;
        _applyTimeList.Clear();
        _applyTimeList.AddRange(_applyTimeBasicList);
        _duration = MasterAnimation.Duration;
        JumpToTime = 0;
    }


    public void Start()
    {
	    _isFinish = false;
    }


    public void Update(float tickInterval)
    {
	    if (!_isLoop && _isFinish) return;
        
	    _applyAnimationTime += tickInterval;
	    CheckCallback();
	    if (!(_applyAnimationTime >= _duration)) return;
	    Reset();
	    CallbackFinish?.Invoke();
    }

    public void CheckCallback()
    {
        // Fires, in order, every event whose time has passed. At time 0.5 with events at 0.2, 0.4
        // and 0.7, it fires the first two and stops at 0.7.
        while (_applyTimeList.Count > 0)
        {
            var item = _applyTimeList[0];
            if (_applyAnimationTime >= item.Time)
            {
                _applyTimeList.RemoveAt(0);
                Callback?.Invoke(item);
            }
            else
            {
                break;
            }
        }
    }

    public void CheckJumpAnimationForSkill(SkillBattle skillBattle)
    {
        // Removes the prebuilt sounds first. They are rebuilt at the end from the damage events
        // still in the list, so the sounds follow any damage that was dropped or shifted.
        for (var i = 0; i < _bonusSound.Count; i++)
        {
            _applyTimeList.Remove(_bonusSound[i]);
        }

        if (skillBattle.AttackEachTargetOnce)
        {
            // Counts the blinks that have no target to go to; for example, 5 blinks and 2 targets
            // give 3.
            var numberLackBullet = skillBattle.AllBlinkCount - skillBattle.Caster.MaxTargets.Count;
	        if (numberLackBullet > 0)
	        {
				MasterAnimationEvent firstBlinkItem = null;
				var countBlink = 0;
				var isCanJump = false;
				var timeJump = 0f;
				// The first blink is kept, and after it every event is dropped up to and including
				// the numberLackBullet-th later blink, whose time becomes JumpToTime. With the
				// first blink at 1.0 and that blink at 2.5, 1.5 is cut from the duration.
				for (var i = 0; i < _applyTimeList.Count; i++)
				{
					var item = _applyTimeList[i];
					if (!isCanJump)
					{
						if (firstBlinkItem == null)
						{
							if (item.Type == MasterEventType.Blink)
							{
								firstBlinkItem = item;
							}
						}
						else
						{
							if (item.Type == MasterEventType.Blink)
							{
								countBlink++;
								_applyTimeList.RemoveAt(i--);
								if (countBlink == numberLackBullet)
								{
									JumpToTime = item.Time;
									isCanJump = true;
									timeJump = item.Time - firstBlinkItem.Time;
									_duration -= timeJump;
								}
							}
							else
							{
								// ignore effect between first-last blink
								_applyTimeList.RemoveAt(i--);
								continue;
							}
						}
					}
					else
					{
						// Later events are shifted earlier by the jump as copies, so the originals
						// in the basic list keep their times for Reset.
						var newEventItem = new MasterAnimationEvent();
						newEventItem.ParseDict(item.GetDict());
						newEventItem.SetTime(newEventItem.Time - timeJump);
						_applyTimeList.RemoveAt(i);
						_applyTimeList.Insert(i, newEventItem);
					}
				}
	        }
        }

        for (var i = 0; i < _applyTimeList.Count; i++)
        {
            var item = _applyTimeList[i];
            if (item.Type == MasterEventType.DealDamage)
            {
                var eventItemApplySound = new MasterAnimationEvent(item.Time + item.BonusTimeToUseSound,
                	MasterEventType.SoundEffect, item.SoundId);
                _applyTimeList.Add(eventItemApplySound);
            }
        }

        _applyTimeList.Sort((x, y) => x.Time.CompareTo(y.Time));
    }

    public List<MasterAnimationEvent> GetAllEvents()
    {
        // Returns a new list, so callers can change it without touching this animation's lists;
        // the events themselves are shared.
        var retValue = new List<MasterAnimationEvent>();
        retValue.AddRange(_applyTimeBasicList);
        return retValue;
    }

    public int GetAllBlinkBeforeDealDamage()
    {
        var retValue = 0;
        var isFoundFirstBlink = false;
        for (var i = 0; i < _applyTimeBasicList.Count; i++)
        {
            var item = _applyTimeBasicList[i];
            if (item.Type == MasterEventType.Blink)
            {
                // Each blink toggles the flag, and the first damage or projectile event while it
                // is set is counted and clears it. Blink, DealDamage, Blink, CreateProjectile
                // gives 2; Blink, Blink, DealDamage gives 0.
                isFoundFirstBlink = !isFoundFirstBlink;
            }

            if (!isFoundFirstBlink) continue;
	        if (item.Type != MasterEventType.DealDamage && item.Type != MasterEventType.CreateProjectile) continue;
	        isFoundFirstBlink = false;
	        retValue++;
        }

        return retValue;
    }
}
