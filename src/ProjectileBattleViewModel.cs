/*
 * Moves a skill projectile in battle and applies the skill's effect to each target it reaches.
 * Init must follow setting ProjectileType, since the type chooses the hit point, and it takes one
 * count on the battle's CallBackNextAction that Remove later hands back. Each Update advances the
 * position by one tick of velocity and tests every remaining target with an x-only check: piercing
 * shots against each target's position, the rest against the shared hit point. A hit target gets
 * the skill effect and is dropped; with none left the projectile is removed and stops updating.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectileBattleViewModel : ProjectileBattleViewModelBase
{
    //------------------------PROPERTIES------------------------
    public Vector3 PositionModel { get; set; }
    public Vector3 NextPositionModel { get; set; }
    public LeaderBattleViewModel Caster { get; set; }
    public Vector3 Velocity { get; set; }
    public long EffectId { get; set; }
    public long ProjectileId { get; set; }
    public SkillBattle SkillBattle { get; set; }
    public int Tick { get; set; }
    public bool IsRemove { get; set; }
    public ProjectileType ProjectileType { get; set; }
    public int NumberJump { get; set; }

    //------------------------FIELDS------------------------
    private List<HeroBattleViewModel> Targets;
    private Vector3 _hitPoint;
    private MasterAnimationEvent _animationEvent;
    private float _currentTimeToRemove;
    private float _maxTimeToRemove;
    private float _speed;

    //------------------------METHODS: INIT------------------------
    public void Init(SkillBattle skill, List<HeroBattleViewModel> targets, Vector3 startPoint, Vector3 hitPoint, float speed, MasterAnimationEvent animationEvent)
    {
        _maxTimeToRemove = 0.5f;
        _speed = 1;
        // A new list, so removing hit targets later leaves the caller's list untouched.
        this.Targets = new List<HeroBattleViewModel>();
        this._animationEvent = animationEvent;
        this.EffectId = animationEvent.ProjectileEffectId;
        this.ProjectileId = animationEvent.ProjectileId;
        this._currentTimeToRemove = this._maxTimeToRemove;
        this.IsRemove = false;
        this.SkillBattle = skill;
        this.Targets.AddRange(targets);
        this.Caster = skill.Caster;
        this.NextPositionModel = startPoint;
        this._speed = speed;

        // Jump and default projectiles aim at the effect pivot on the first target, so targets
        // must be non-empty; piercing ones fly toward the given hitPoint.
        if (this.ProjectileType == ProjectileType.Jump)
        {
            this._hitPoint = BattleViewModel.GetPointByEffectPivotAndHero(_animationEvent.EffectPivot, Targets[0]);

        }
        else if (this.ProjectileType == ProjectileType.Piercing)
        {
            this._hitPoint = hitPoint;
        }
        else
        {
            this._hitPoint = BattleViewModel.GetPointByEffectPivotAndHero(_animationEvent.EffectPivot, Targets[0]);
        }

        this.InitVelocity(this._hitPoint, startPoint);
        this.PositionModel = this.NextPositionModel;

        // This count stays held until Remove runs after the last target is hit.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
    }

    void InitVelocity(Vector3 hitPoint, Vector3 startPoint)
    {
        // Unit direction scaled by speed with z copied from y: from (0,0,0) to (4,3,0) at speed 10
        // the velocity is (8,6,6).
        var dir = (hitPoint - startPoint).normalized * this._speed;
        dir.z = dir.y;
        this.Velocity = dir;
        var dis1 = hitPoint - startPoint;
        var rotation = Mathf.Atan2(dis1.y, dis1.x) * Mathf.Rad2Deg;
    }

    //------------------------METHODS: ACTIONS------------------------
    void Remove()
    {
        this.IsRemove = true;
        this.PositionView = PositionModel;
        // Hands back the count Init took by passing Decrease to AddCallBack with 1 as its first
        // argument.
        BattleManager.Instance.battleViewModel.AddCallBack(1, BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease);
    }

    public void Update(float tickInterval)
    {
        if (this.IsRemove) return;
        // The step computed last tick becomes the current position, so the collision checks below
        // use the position before this tick's move.
        this.PositionModel = this.NextPositionModel;
        var x = (this.PositionModel.x + this.Velocity.x * tickInterval);
        float y = (this.PositionModel.y + this.Velocity.y * tickInterval);
        // z mirrors y: from (0,0,0) with velocity (8,6,6) and a tick of 0.1 the next position is
        // (0.8,0.6,0.6).
        var nextPositionModel = new Vector3(x, y, y);

        this.NextPositionModel = nextPositionModel;

        // Non-piercing shots are snapped onto the hit point once the next step reaches or passes
        // it along x, so they do not overshoot it.
        if (this.ProjectileType != ProjectileType.Piercing)
        {
            if (IsInTargetPosition(this.NextPositionModel, this._hitPoint))
            {
                this.NextPositionModel = this._hitPoint;
            }
        }

        HeroBattleViewModel jumpTarget = null;
        for (int i = 0; i < this.Targets.Count; i++)
        {
            HeroBattleViewModel target = this.Targets[i];
            // Non-piercing shots test the shared hit point, so every target collides on the same
            // tick; piercing shots test each target's own position and hit them one by one as they
            // are passed.
            var isCollide = CheckCollideWithHero(this.ProjectileType == ProjectileType.Piercing ? target.PositionModel : this._hitPoint);
            if (isCollide)
            {
                if (!BattleManager.Instance.battleViewModel.IsFastBattle && !BattleManager.Instance.battleViewModel.IsReconnecting)
                {
                    AudioManager.Instance.PlaySound(_animationEvent.SoundId);
                }
                // Decrementing i keeps the loop on the element that moved into this slot.
                Targets.RemoveAt(i--);

                // True only once the last target is removed; the loop still finishes this tick.
                this.IsRemove = this.WillBeRemove();

                if (this.ProjectileType == ProjectileType.Jump)
                {
                    this.SkillBattle.TakeEffectOn(target, this._animationEvent);
                    jumpTarget = target;
                    this.NumberJump--;
                }
                else if (this.ProjectileType == ProjectileType.Piercing)
                {
                    this.SkillBattle.TakeEffectOn(target, this._animationEvent);
                }
                else
                {
                    this.SkillBattle.TakeEffectOn(target, this._animationEvent);
                }
            }
        }

        // With no targets left, including a piercing shot given none, the projectile is removed on
        // this tick.
        if (Targets.Count == 0)
        {
            this.Remove();
        }
    }

    private bool WillBeRemove()
    {
        if (Targets.Count == 0) return true;

        return false;
    }

    /// <summary>
    /// True when the current x has reached or passed positionHero.x in the direction of travel:
    /// moving right, x 5 against 4 hits; a zero Velocity.x counts as moving left, needing x &lt;=
    /// positionHero.x.
    /// </summary>
    private bool CheckCollideWithHero(Vector3 positionHero)
    {
        var direction = this.Velocity.x > 0 ? 1 : -1;
        if (this.PositionModel.x * -direction <= positionHero.x * -direction)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same x-only test on the given positions, except that a zero Velocity.x counts as moving
    /// right here.
    /// </summary>
    public bool IsInTargetPosition(Vector3 currentPosition, Vector3 targetPosition)
    {
        var direction = this.Velocity.x >= 0 ? 1 : -1;

        if (currentPosition.x * -direction <= targetPosition.x * -direction)
        {
            return true;
        }
        return false;
    }
}
