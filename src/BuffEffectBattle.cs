/*
 * Shows one buff or status visual under this object. OnLoadEffect creates the effect instance: for
 * Frozen it loads a prefab from Resources directly, and otherwise it loads a prefab by EffectId
 * through a callback. InitMainEffect then parents the instance here and sets its layer, Update
 * pins the depth of its child effects every frame, and OnDestroyBuff tears it down. Whether the
 * object goes back to the pool or is destroyed depends on _canAddCache, which becomes true only
 * once an instance was actually created. Reset leaves type fields such as BadStatusType, so they
 * must be set again before the next OnLoadEffect.
 */
using UnityEngine;

public class BuffEffectBattle : MonoBehaviour
{
	public GameObject MainEffect { get; set; } //Active on HERO
	public SkillStateType SkillStateType { get; set; }
	public BadStatusType BadStatusType { get; set; }
	public ImmuneBadStatus ImmuneBadStatus { get; set; }
	public ImmuneDamage ImmuneDamage { get; set; }
	public BuffStatusType BuffStatusType { get; set; }
	public StateEffectParameterType ParameterType { get; set; }
	public HeroBattleViewModel Owner { get; set; }
	public float ZDefault { get; set; }
	public long EffectId { get; set; }
	public bool CantSameRoot { get; set; }
	#region Define
	/// <summary>
	/// Read from MainEffect; while it is null, Update does nothing.
	/// </summary>
	private SkillBuffEffect _skillBuffEffect;
	/// <summary>
	/// Decides pooling versus destruction in OnDestroyBuff.
	/// </summary>
	private bool _canAddCache = false;
	private Vector3 _defaultPosition = Vector3.zero;

	#endregion

	#region Death
	public void Reset()
	{
		EffectId = 0;
		MainEffect = null;
		_skillBuffEffect = null;
		_defaultPosition = Vector3.zero;
		CantSameRoot = false;
		Owner = null;
		ZDefault = 0;
		_canAddCache = false;
	}
	#endregion

	#region Main
	public void OnLoadEffect()
	{
		if (BattleManager.Instance.IsOffEffect)
			return;

		// Cleared first so that a load that never yields an instance leaves this object to be
		// destroyed rather than pooled.
		_canAddCache = false;

		if (BadStatusType == BadStatusType.Frozen)
		{
			_canAddCache = true;
			MainEffect = Instantiate(Resources.Load<GameObject>("Prefabs/BadStatus/Frozen"));
			InitMainEffect();
		}
		else if (EffectId != 0 && BattleManager.Instance.battleViewModel != null && !BattleManager.Instance.battleViewModel.IsVerifyFail)
		{
			System.Action<GameObject> callback = (gameObj) =>
			{
				if (gameObj == null)
					return;

				// This component may have been destroyed before the asynchronous load returned.
				// No instance is made then; the loaded prefab is the loader's shared one and stays.
				if (this == null)
				{
					return;
				}

				if (gameObj != null)
				{
					_canAddCache = true;
					MainEffect = Instantiate(gameObj);
					InitMainEffect();
				}

				return;
			};

			MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(EffectId);
			AssetLoaderManager.Instance.LoadPrefab(EffectId, callback);
		}
	}

	private void InitMainEffect()
	{
		if (MainEffect == null)
			return;

		_skillBuffEffect = MainEffect.GetComponent<SkillBuffEffect>();

		//RESET
		Vector3 scale = MainEffect.transform.localPosition;
		MainEffect.transform.SetParent(this.gameObject.transform);
		MainEffect.transform.localScale = Vector3.one;
		MainEffect.transform.localEulerAngles = Vector3.zero;
		MainEffect.transform.localPosition = scale;

		//Init layer
		Utilities.SetLayerOnAll(MainEffect, LayerMask.NameToLayer("HeroBattle"));
	}
	#endregion

	#region
	private void CheckUpdateZ(EffectOfBuff item)
	{
		// Only z changes, to the back or front buff depth; x and y follow the parent, and other
		// BuffEffectZ values leave the object alone.
		if (item.Obj != null && item.BuffEffectZ == BuffEffectZ.Back)
		{
			item.Obj.transform.position = new Vector3(item.Obj.transform.position.x, item.Obj.transform.position.y, GameDefine.ZForBuffBottom);
		}
		else if (item.Obj != null && item.BuffEffectZ == BuffEffectZ.Front)
		{
			item.Obj.transform.position = new Vector3(item.Obj.transform.position.x, item.Obj.transform.position.y, GameDefine.ZForBuffFront);
		}
	}

	public void Update()
	{
		if (_skillBuffEffect == null)
			return;

		// All three groups are pinned each frame, so moving this object never changes the depth
		// order of its parts.
		if (_skillBuffEffect.Bottom.Length > 0)
		{
			foreach (EffectOfBuff item in _skillBuffEffect.Bottom)
			{
				CheckUpdateZ(item); 
			}
		}

		if (_skillBuffEffect.Top.Length > 0)
		{
			foreach (EffectOfBuff item in _skillBuffEffect.Top)
			{
				CheckUpdateZ(item);
			}
		}

		if (_skillBuffEffect.Hit.Length > 0)
		{
			foreach (EffectOfBuff item in _skillBuffEffect.Hit)
			{
				CheckUpdateZ(item);
			}
		}

	}

	#endregion

	#region Action
	public void SetLocalPosition(Vector3 position)
	{
		_defaultPosition = position;
		transform.localPosition = _defaultPosition;
	}

	public void SetBonusPosition(Vector3 position)
	{
		// The bonus is added to the stored base, not to the current position, so calls don't
		// accumulate: with base (0, 1, 0), a bonus of (0.5, 0, 0) gives (0.5, 1, 0), and a zero
		// bonus returns to the base.
		transform.localPosition = _defaultPosition + position;
	}
	#endregion

	public void OnDestroyBuff()
	{
		if (MainEffect != null)
		{
			Destroy(MainEffect);
			MainEffect = null;
		}

		if (_canAddCache)
		{
			Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(this.gameObject, ObjectPoolType.TypeBuffEffect);
			Reset();
		}
		else
		{
			Destroy(this.gameObject);
		}
	}
}
