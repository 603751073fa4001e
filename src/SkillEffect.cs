/*
 * Signals through onEffectComplete when a skill effect has finished. Without a MainProjectile,
 * Start begins a timer of Duration seconds. With a MainProjectile, the timer starts only once
 * DestroyProjectile removes the projectile. Marking the effect as a hit effect caches its child
 * particle systems, and LateUpdate then advances them by real elapsed time.
 */
using System.Collections;
using UnityEngine;

public class SkillEffect : MonoBehaviour
{
	public delegate void OnEffectComplete();

	[HideInInspector] public OnEffectComplete onEffectComplete;

	public EffectPivotType EffectPivotType;
	public float Duration;
	public GameObject MainProjectile;
	public GameObject SkeletonAnimation;

	ParticleSystem[] _particleSystems;
	double _lastTime;
	int _numOfparticles;

	bool _isHitEffect;

	[HideInInspector]
	public bool IsHitEffect
	{
		get { return _isHitEffect; }
		set
		{
			if(value)
			{
				// Caching happens only when the property is set to true; setting it to false keeps
				// the old array, which LateUpdate then ignores.
				this._particleSystems = GetComponentsInChildren<ParticleSystem>();
				this._numOfparticles = this._particleSystems.Length;
				for(int i = 0; i < GetComponentsInChildren<NcCurveAnimation>().Length; i++){
					NcCurveAnimation curveAnimation = GetComponentsInChildren<NcCurveAnimation>()[i];
					if(curveAnimation!=null && curveAnimation.transform!=null){
						curveAnimation.IgnoreTimeScale = true;
					}
				}
			}
			_isHitEffect = value;
		}
	}

	void Start()
	{
		_lastTime = Time.realtimeSinceStartup;
		
		if(MainProjectile!=null) return; // auto handle projectile complete
		
		StartCoroutine(TimeOut());
	}
	
	
	IEnumerator TimeOut()
	{
		// WaitForSeconds counts scaled time, so a Duration of 1.5 at time scale 0.5 fires after 3
		// real seconds.
		yield return new WaitForSeconds(Duration);
		if (onEffectComplete != null)
		{
			onEffectComplete();
		}
	}

	void LateUpdate()
	{
		if (IsHitEffect)
		{
			float curTime = Time.realtimeSinceStartup;
			float deltaTime = curTime - (float)this._lastTime;

			for (int i = 0; i < this._numOfparticles; ++i)
			{
				var ps = this._particleSystems[i];
				// Advancing the particles manually by real time keeps them moving when
				// Time.timeScale is low or zero.
				ps.Simulate(deltaTime, false, false);
			}

			_lastTime = Time.realtimeSinceStartup;
		}
	}
	
	public void DestroyProjectile()
	{
		if (MainProjectile != null)
		{
			Destroy(MainProjectile);
			
			StartCoroutine(TimeOut());
		}
		else if (onEffectComplete != null)
		{
			onEffectComplete();
		}
	}
}
