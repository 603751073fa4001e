/*
 * Renders one battle projectile. LoadMainObject loads the effect prefab asynchronously and
 * attaches it as a child, mirrors its particles to face the horizontal velocity and applies a hero
 * caster's skin to a Spine effect. Each frame Update either snaps the view position to the model
 * position when a new battle tick has arrived or extrapolates it by velocity between ticks, and
 * PositionViewChanged copies every view position onto the transform. Movement only runs while the
 * battle is running, in the start state, and the projectile is not removed.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ProjectileBattleView : ProjectileBattleViewBase
{
	// Write your custom code here
	public ProjectileBattleView()
    {
        
    }

    public GameObject Effect { get; set; }

    /// <summary>
    /// Every PositionView assignment made in Update ends up here and moves the GameObject.
    /// </summary>
    protected override void PositionViewChanged(UnityEngine.Vector3 arg)
    {
        base.PositionViewChanged(arg);
        gameObject.transform.position = arg;
    }

	public void LoadMainObject()
	{
		if (BattleManager.Instance.IsOffEffect) return;
		// No effect is loaded when effects are switched off, the projectile id is zero or
		// negative, there is no battle view model, or verification has failed.
		if (ProjectileBattle.ProjectileId > 0 && BattleManager.Instance.battleViewModel != null && !BattleManager.Instance.battleViewModel.IsVerifyFail)
		{
			AssetLoaderManager.Instance.LoadPrefab(ProjectileBattle.ProjectileId, 
				(gameObj) => 
			{
				if (gameObj == null)
					return;

				// The view may be destroyed before the asynchronous load finishes. In that case
				// nothing is instantiated; the loaded prefab is the loader's shared one and stays.
				if (this == null)
				{
					return;
				}

				// The instance is parented to the projectile and its local scale, position and
				// rotation are reset so it sits on and moves with the projectile.
				Effect = GameObject.Instantiate(gameObj);
				Effect.transform.SetParent(gameObject.transform);
				Effect.transform.localScale = new Vector3
					(1f, 1f, 1f);
				Effect.transform.localPosition = new Vector3(0, 0, 0);
				var rotationQuaternion = Quaternion.AngleAxis(0, Vector3.forward);
				Effect.transform.localRotation = rotationQuaternion;
				var particles = Effect.GetComponentsInChildren<ParticleSystem>();
				foreach (var particle in particles)
				{
					if (particle != null)
					{
						particle.scalingMode = ParticleSystemScalingMode.Local;
						var particleScale = particle.gameObject.transform.localScale;
						// Each particle's x scale becomes +1 or -1 by the sign of its current x
						// scale times the horizontal velocity, so the effect faces the travel
						// direction; e.g. scale 0.8 with velocity -3 gives -1, and the original
						// magnitude is not kept.
						particle.gameObject.transform.localScale = new Vector3((particleScale.x * ProjectileBattle.Velocity.x) >= 0 ? 1 : -1, particleScale.y, particleScale.z);
					}
				}
				// check skin

				var skillEffect = Effect.GetComponent<SkillEffect>();
				if (skillEffect != null)
				{
					if (skillEffect.SkeletonAnimation != null)
					{
						var spineEffect = skillEffect.SkeletonAnimation.GetComponent<SkeletonAnimation>();
						if (spineEffect != null && spineEffect.skeleton != null)
						{
							// Only hero casters change the Spine skin; their current skin name is
							// lowercased before it is set.
							if (ProjectileBattle.SkillBattle.Caster.IsHero())
							{
								var heroBattle = (HeroBattleViewModel)ProjectileBattle.SkillBattle.Caster;
								var skinName = heroBattle.Hero.CurrentSkinName.ToLower();
								spineEffect.skeleton.SetSkin(skinName);
							}
						}
					}
				}
			});
		}
	}

    public override void Update()
    {
        // Write your logic here
        if (BattleManager.Instance.battle == null)
        {
            return;
        }
        if (!BattleManager.Instance.battleViewModel.IsRunning)
        {
            return;
        }
        if (BattleManager.Instance.battle.Battle.BattleState != BattleState.BattleIsStart)
            return;
        if (ProjectileBattle.IsRemove)
        {
            return;
        }
        // The old tick is saved before the stored one is updated, so the comparison below still
        // sees whether a new battle tick arrived this frame.
        var tick = ProjectileBattle.Tick;
        if (tick != BattleManager.Instance.battle.Battle.Tick)
        {
            ProjectileBattle.Tick = BattleManager.Instance.battle.Battle.Tick;
        }
        if (tick != BattleManager.Instance.battle.Battle.Tick)
        {
            // On a new tick the view jumps to the authoritative model position.
            ProjectileBattle.PositionView = ProjectileBattle.PositionModel;
        }
        else
        {
            if (BattleManager.Instance.battle.Battle.BattleState == BattleState.BattleIsStart ||
                BattleManager.Instance.battle.Battle.BattleState == BattleState.BattleIsPrepare)
            {
                // Between ticks the view advances by velocity times frame time; e.g. x 2.0,
                // velocity 4 and a 0.02 s frame give 2.08.
                var x = ProjectileBattle.PositionView.x + ProjectileBattle.Velocity.x * Time.deltaTime;
                var yz = ProjectileBattle.PositionView.y + ProjectileBattle.Velocity.y * Time.deltaTime;
                // The z component is given the same value as y.
                var pos = new Vector3(x, yz, yz);
                    //position added with change of per frame
                if (ProjectileBattle.ProjectileType != ProjectileType.Piercing &&
                    ProjectileBattle.IsInTargetPosition(pos, ProjectileBattle.NextPositionModel))
                {
                    // Non-piercing projectiles snap to NextPositionModel once IsInTargetPosition
                    // reports the target reached; piercing ones keep moving.
                    pos = ProjectileBattle.NextPositionModel;
                }

                ProjectileBattle.PositionView = pos;
            }
        }
    }

    public void DestroyProjectile()
    {
        Destroy(gameObject);
    }
}
