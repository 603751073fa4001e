/*
 * Hosts one pooled battle effect. Init records caster, target, skill and effect id, then
 * OnLoadEffect loads the effect prefab by id, instantiates it as a child and mirrors its particles
 * by the owner's facing. Completion goes straight to OnDestroyEffect for caster and aim-target
 * effects, or through OnEffectComplete, which first removes this from the battle's effect list.
 * OnDestroyEffect destroys the instance and returns this object to a pool chosen by Type when a
 * prefab was loaded, otherwise destroys it. Cut-in effects follow the camera and rescale with its
 * size, while cut-in and background effects keep the parallax layers faded out.
 */
using System;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class EffectBattle : MonoBehaviour
{
	private Transform _transform;

	/// <summary>
	/// SkillEffect on the current MainEffect; null when the prefab has none or after Reset.
	/// </summary>
	private SkillEffect _cacheSkillEffect;

	/// <summary>
	/// Set only after a prefab arrives for a live component; it decides between pooling and
	/// destroying in OnDestroyEffect.
	/// </summary>
	private bool _canAddCache;

	private Camera _mainCamera;

	/// <summary>
	/// Orthographic size last used for scaling, so the cut-in rescales only when the camera size
	/// changes.
	/// </summary>
	private float _lastSize;

	private bool _isCutIn = true;

	public EffectBattleEnum Type { get; set; }

	public GameObject MainEffect { get; set; }

	public LeaderBattleViewModel Caster { get; private set; }

	public HeroBattleViewModel Target { get; private set; }

	public SkillBattle SkillBattle { get; private set; }

	public EffectPivotType PivotType { get; private set; }

	public long PauseTime { get; private set; }

	public bool IsHideFrontground { get; set; }

	public long EffectId { get; private set; }

	public int Direction { get; private set; }

	/// <summary>
	/// Each overload sets only its own fields before loading, so a field not passed keeps its
	/// earlier value. This overload leaves EffectId as it was, so after Reset it is 0 and loading
	/// is skipped.
	/// </summary>
	public void Init(LeaderBattleViewModel caster, HeroBattleViewModel target, SkillBattle skillBattle, EffectPivotType pivotType = EffectPivotType.Hit, long pauseTime = 0L)
	{
		Caster = caster;
		Target = target;
		SkillBattle = skillBattle;
		PivotType = pivotType;
		PauseTime = pauseTime;
		OnLoadEffect();
	}

	public void Init(LeaderBattleViewModel caster, HeroBattleViewModel target, long effectId, EffectPivotType pivotType = EffectPivotType.Hit, long pauseTime = 0L)
	{
		Caster = caster;
		Target = target;
		EffectId = effectId;
		PivotType = pivotType;
		PauseTime = pauseTime;
		OnLoadEffect();
	}

	public void Init(LeaderBattleViewModel caster, HeroBattleViewModel target, SkillBattle skillBattle, long effectId, EffectPivotType pivotType = EffectPivotType.Hit, long pauseTime = 0L)
	{
		Caster = caster;
		Target = target;
		SkillBattle = skillBattle;
		EffectId = effectId;
		PivotType = pivotType;
		PauseTime = pauseTime;
		OnLoadEffect();
	}

	/// <summary>
	/// Puts the pooled object back to defaults: PivotType becomes Bottom and Type becomes Impact.
	/// MainEffect and the camera reference are not cleared here.
	/// </summary>
	public void Reset()
	{
		Caster = null;
		Target = null;
		SkillBattle = null;
		PivotType = EffectPivotType.Bottom;
		PauseTime = 0L;
		Type = EffectBattleEnum.ImpactEffectBattleEnum;
		EffectId = 0L;
		IsHideFrontground = false;
		_cacheSkillEffect = null;
		EffectId = 0L;
		base.transform.localScale = Vector3.one;
		base.transform.localEulerAngles = Vector3.zero;
		_canAddCache = false;
	}

	private void Awake()
	{
		_transform = base.transform;
	}

	private void Update()
	{
		if (BattleManager.Instance.battle == null)
		{
			return;
		}
		// While a cut-in or background effect with a SkillEffect is live, the fade-out command is
		// executed on every frame.
		if (_cacheSkillEffect != null && (Type == EffectBattleEnum.CutInEffectBattleEnum || Type == EffectBattleEnum.BackgroundEffectBattleEnum))
		{
			BattleManager.Instance.battleViewModel.Execute(new FadeOutLayerParalaxCommand());
		}
		if (Type == EffectBattleEnum.CutInEffectBattleEnum && _isCutIn && _mainCamera != null && !_mainCamera.orthographicSize.Equals(_lastSize))
		{
			// Scale works out to orthographicSize / 3. Size 3 gives 1, and size 6 gives num = 3,
			// num2 = 2.
			float num = _mainCamera.orthographicSize - 3f;
			float num2 = 1f + num / 3f;
			base.transform.localScale = new Vector3(num2, num2, 1f);
			_lastSize = _mainCamera.orthographicSize;
		}
	}

	/// <summary>
	/// Only cut-in effects react. They are reparented to the camera and centred on x and y, keeping
	/// their own z.
	/// </summary>
	public void OnCutIn(Camera camera)
	{
		if (Type == EffectBattleEnum.CutInEffectBattleEnum)
		{
			_isCutIn = true;
			_mainCamera = camera;
			_transform.SetParent(_mainCamera.transform);
			_transform.localPosition = new Vector3(0f, 0f, _transform.localPosition.z);
		}
	}

	public void OnPositionChange(Vector3 arg1)
	{
		_transform.position = arg1;
	}

	public void OnLoadEffect()
	{
		// With effects off, the method returns before anything is loaded or any timed destroy is
		// scheduled.
		if (BattleManager.Instance.IsOffEffect)
		{
			return;
		}
		if (Caster != null)
		{
			Direction = Caster.Direction;
		}
		else
		{
			// When Caster is null, Target must be set, because facing is read from it.
			Direction = Target.Direction;
		}
		base.transform.localScale = Vector3.one;
		base.transform.localEulerAngles = Vector3.zero;
		_canAddCache = false;
		// A zero id or a failed verification skips loading; the else branch then schedules
		// OnDestroyEffect through AddCallBack with a delay argument of 2f.
		if (EffectId != 0L && BattleManager.Instance.battleViewModel != null && !BattleManager.Instance.battleViewModel.IsVerifyFail)
		{
			Action<GameObject> callBackAction = delegate(GameObject gameObj)
			{
				// A null prefab leaves the effect as it is, with nothing instantiated and no
				// destroy scheduled.
				if (!(gameObj == null))
				{
					// The load callback can arrive after this component has been destroyed. In
					// that case nothing is instantiated; the loaded prefab is the loader's shared
					// one and stays.
					if (this != null && base.gameObject != null)
					{
						_canAddCache = true;
						if (MainEffect != null)
						{
							// Any previous instance is replaced, for example when this pooled
							// object is initialised again.
							UnityEngine.Object.Destroy(MainEffect);
						}
						MainEffect = UnityEngine.Object.Instantiate(gameObj);
						if ((bool)MainEffect)
						{
							MainEffect.transform.SetParent(base.gameObject.transform);
							MainEffect.transform.localScale = Vector3.one;
							MainEffect.transform.localEulerAngles = Vector3.zero;
							MainEffect.transform.localPosition = Vector3.zero;
							ParticleSystem[] componentsInChildren = MainEffect.GetComponentsInChildren<ParticleSystem>();
							foreach (ParticleSystem particleSystem in componentsInChildren)
							{
								if (particleSystem != null)
								{
									// Local scaling lets the x-scale flip reach the particles.
									// Direction -1 turns an x scale of 1 into -1 and mirrors the
									// particle; each copy is fresh, so the flip does not build up.
									particleSystem.scalingMode = ParticleSystemScalingMode.Local;
									Vector3 localScale = particleSystem.gameObject.transform.localScale;
									particleSystem.gameObject.transform.localScale = new Vector3(localScale.x * Direction, localScale.y, localScale.z);
								}
							}
							_cacheSkillEffect = MainEffect.GetComponent<SkillEffect>();
							if (_cacheSkillEffect != null)
							{
								// Caster and aim-target effects skip OnEffectComplete, so they are
								// never looked up in the battle's effect list and never fade the
								// parallax back in.
								if (IsEffectOnHero(Type))
								{
									_cacheSkillEffect.onEffectComplete = OnDestroyEffect;
								}
								else
								{
									_cacheSkillEffect.onEffectComplete = OnEffectComplete;
								}
								if (_cacheSkillEffect.SkeletonAnimation != null)
								{
									SkeletonAnimation component = _cacheSkillEffect.SkeletonAnimation.GetComponent<SkeletonAnimation>();
									if (component != null && component.skeleton != null && Caster != null)
									{
										// The caster's current skin name, lowercased, is set on
										// the effect skeleton; an empty name leaves the skeleton's
										// skin unchanged.
										HeroBattleViewModel heroBattleViewModel = (HeroBattleViewModel)(object)Caster;
										if (heroBattleViewModel.Hero != null && !string.IsNullOrEmpty(heroBattleViewModel.Hero.CurrentSkinName))
										{
											string text = heroBattleViewModel.Hero.CurrentSkinName.ToLower();
											component.skeleton.SetSkin(text);
										}
									}
								}
								// A hit pause starts only for main effects with a positive
								// PauseTime, and only when no pause is already running.
								if (Type == EffectBattleEnum.MainEffectBattleEnum && !Singleton<SkillPauseEffect>.Instance.IsPauseProgress && PauseTime > 0)
								{
									Singleton<SkillPauseEffect>.Instance.OnPauseEffect(PauseTime, null);
									_cacheSkillEffect.IsHitEffect = true;
								}
							}
							else if (IsEffectOnHero(Type) && BattleManager.Instance.battleViewModel != null)
							{
								// Without a SkillEffect there is no completion event, so caster
								// and aim-target effects get a timed destroy instead.
								BattleManager.Instance.battleViewModel.AddCallBack(2f, OnDestroyEffect);
							}
						}
					}
					else
					{
						Debug.LogError("cant load id " + EffectId);
						if (IsEffectOnHero(Type) && BattleManager.Instance.battleViewModel != null)
						{
							// This timed destroy can reach a destroyed component; OnDestroyEffect
							// then returns at once on its this == null check.
							BattleManager.Instance.battleViewModel.AddCallBack(2f, OnDestroyEffect);
						}
					}
				}
			};
			AssetLoaderManager.Instance.LoadPrefab(EffectId, callBackAction);
		}
		else if (BattleManager.Instance.battleViewModel != null)
		{
			BattleManager.Instance.battleViewModel.AddCallBack(2f, OnDestroyEffect);
		}
	}

	public void OnEffectComplete()
	{
		// Unity's == reports a destroyed component as null, so late callbacks after destruction do
		// nothing.
		if (this == null)
		{
			return;
		}
		if (BattleManager.Instance.battle == null)
		{
			return;
		}
		if (_cacheSkillEffect != null && (Type == EffectBattleEnum.CutInEffectBattleEnum || Type == EffectBattleEnum.BackgroundEffectBattleEnum))
		{
			BattleManager.Instance.battleViewModel.Execute(new FadeInLayerParalaxCommand());
		}
		// Removal happens only while this is still listed, so a second completion call neither
		// destroys nor pools it again.
		if (BattleManager.Instance.battle.EffectsBattle.Contains(this))
		{
			BattleManager.Instance.battle.EffectsBattle.Remove(this);
			OnDestroyEffect();
		}
	}

	public void OnDestroyEffect()
	{
		if (this == null)
		{
			return;
		}
		if (MainEffect != null)
		{
			UnityEngine.Object.Destroy(MainEffect);
			MainEffect = null;
		}
		if (Type == EffectBattleEnum.CutInEffectBattleEnum || Type == EffectBattleEnum.MainEffectBattleEnum || Type == EffectBattleEnum.BackgroundEffectBattleEnum || Type == EffectBattleEnum.SpecialImpactEffectBattleEnum)
		{
			// Effect ids are recorded on the battle only for cut-in, main, background and special
			// impact types.
			BattleManager.Instance.battle.EffectsBattleId.Add(EffectId);
		}
		if (Target != null)
		{
			Target.ListEffectsOnView.Remove(this);
		}
		if (_canAddCache)
		{
			AddCache();
		}
		else
		{
			// A prefab never loaded, because of a zero id, a failed verification or a destroyed
			// component, means the whole object is destroyed instead of pooled.
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void AddCache()
	{
		// Each of the seven listed types returns this object to its own pool.
		switch (Type)
		{
		case EffectBattleEnum.AimTargetEffectBattleEnum:
			Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(base.gameObject, ObjectPoolType.TypeAimEffect);
			break;
		case EffectBattleEnum.BackgroundEffectBattleEnum:
			Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(base.gameObject, ObjectPoolType.TypeBGEffect);
			break;
		case EffectBattleEnum.CasterEffectBattleEnum:
			Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(base.gameObject, ObjectPoolType.TypeCasterEffect);
			break;
		case EffectBattleEnum.CutInEffectBattleEnum:
			Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(base.gameObject, ObjectPoolType.TypeCutInEffect);
			break;
		case EffectBattleEnum.ImpactEffectBattleEnum:
			Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(base.gameObject, ObjectPoolType.TypeImpactEffect);
			break;
		case EffectBattleEnum.MainEffectBattleEnum:
			Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(base.gameObject, ObjectPoolType.TypeMainEffect);
			break;
		case EffectBattleEnum.SpecialImpactEffectBattleEnum:
			Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(base.gameObject, ObjectPoolType.TypeSpecialImpactEffect);
			break;
		}
	}

	/// <summary>
	/// Caster and aim-target effects count as on-hero effects, which choose the direct destroy
	/// path.
	/// </summary>
	private bool IsEffectOnHero(EffectBattleEnum type)
	{
		return type == EffectBattleEnum.CasterEffectBattleEnum || type == EffectBattleEnum.AimTargetEffectBattleEnum;
	}
}
