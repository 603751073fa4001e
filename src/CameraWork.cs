/*
 * Drives the battle camera. For a skill, PushCaster and optionally PushTarget come first, then
 * OnFocusSkill tweens RootParent and the camera toward the caster, swaps the clip into the
 * Animator and enables it when the tween ends. LateUpdate sees the clip run past its end and calls
 * OnInternalEndSkill, which tweens everything back, and the tween's completion restores the root
 * and camera positions. The caster and targets are cleared only by OnFocusAllCharacter after
 * OnFocusTargetCharacter changed the focus. The class also handles the opening fade, zoom steps,
 * aspect-based depth and a default time scale that SlowMotion reads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using System;

public class CameraWork : MonoBehaviour
{
	#region Delegates
	public delegate void OnComplete();
	#endregion

	#region Event callbacks
	public OnComplete onFadeComplete = null;

	public enum ZoomType
	{
		DEFAULT = 0,
		ZOOM_IN,
		ZOOM_OUT
	}

	public readonly static Vector3 DEFAULT_CAMERA_POSITION = GameDefine.CameraPositionDefault;
	public readonly static float CAMERA_Y_ZOOM = 1.5f;
	#endregion

	public const float DEFAULT_CAMERA_SIZE = 3.0f;
	private const string ANIMATION_CLIP_NAME = "CamSkill";
	public const float FOCUS_TIME = 0.3f;
	public const float MAX_CAM_SIZE = 5.44f;
	public const float MIN_CAM_SIZE = 2.0f;

	#region Outlet
	public CameraLayerFilter CameraLayerFilter;

	/// <summary>
	/// Root null (parent nhan vat)
	/// </summary>
	public GameObject RootParent;
	#endregion

	private Animator _mainAnimator;
	private Camera _mainCamera;
	private AnimationClip _mainAnimationClip;

	private AnimatorOverrideController m_overrideController;

	/// <summary>
	/// Filled by PushTarget; the target-follow methods use only the first entry.
	/// </summary>
	private List<GameObject> _targets = new List<GameObject>();
	private GameObject _casterGO;

	private Vector3 _defaultPosition = Vector3.zero;
	/// <summary>
	/// Multiplies RootParent's x scale when the tween to the caster ends, so a negative value
	/// mirrors the camera path.
	/// </summary>
	private int _direction = 1;

	private GameObject _rootDefault;
	private bool _isInit = false;
	/// <summary>
	/// When true, the skill clip moves the camera itself, so RootParent is never moved to or
	/// parented under the caster or targets.
	/// </summary>
	private bool _isRootAnim = false;
	private bool _isChangedFocus = false;

	private SlowMotion _slowMotion;
	/// <summary>
	/// SlowMotion reads this live through the delegate set in OnInit.
	/// </summary>
	private float _preTimeScaleStart = 1f; //time scale khi bat dau hieu ung

	private float _targetAspect = 16 / 9.0f;
	private float _targetOrthographic = 3.0f;
	private float _zCamera = -10.0f;
	public float ZCamera
	{
		get { return _zCamera; }
	}

	public float DefaultTimeScale
	{
		get
		{
			return _preTimeScaleStart;
		}

		set
		{
			_preTimeScaleStart = value;
		}
	}

	void Awake()
	{
		// OnInit must run first because SetTargetRatio uses the camera, and the default position
		// is read last so it includes any depth SetTargetRatio set.
		OnInit();
		SetTargetRatio();
		_defaultPosition = transform.localPosition;
	}

	void OnInit()
	{
		// Init counts as done only when both a Camera and an Animator exist; otherwise _isInit
		// stays false and the fade and focus entry points return early.
		if (!_isInit)
		{
			_mainCamera = GetComponent<Camera>();
			_mainAnimator = GetComponent<Animator>();
			_rootDefault = GameObject.Find("_BattleScene");
			_slowMotion = GetComponent<SlowMotion>();
			_slowMotion.GetTimeScaleDefault = (() =>
			{
				return DefaultTimeScale;
			});

			if (_mainCamera != null && _mainAnimator != null)
			{
				// The Animator stays off until a fade or a skill turns it on, so its clips don't
				// play on load.
				_mainAnimator.enabled = false;
				RootParent.transform.position = Vector3.zero;
				_isInit = true;
			}
			else
			{
				_isInit = false;
			}
		}
	}

	public void ResetAllCallBack()
	{
		onFadeComplete = null;
	}

	public void OnFadeInBattle()
	{
		if (!_isInit)
			return;

		//ON ANIMATION
		_mainAnimator.enabled = true;
		_mainAnimator.SetTrigger("SHOW");
	}

	public void PushCaster(GameObject caster)
	{
		_casterGO = null;
		_casterGO = caster;
	}

	public void PushTarget(GameObject target)
	{
		_targets.Add(target);
	}

	public void SetTimeScale(float timeScale)
	{
		TimeHelper.TimeScale *= _slowMotion.TimeScale;
		DefaultTimeScale = timeScale;
	}

	public void Kill()
	{
		if (_mainAnimator != null)
		{
			OnInternalEndSkill();
			_mainAnimator.Stop();
		}
	}

	#region Camera work
	void LateUpdate()
	{
		if (_mainAnimator != null && _mainAnimationClip != null && _mainAnimator.enabled)
		{
			// A normalizedTime above 1 means the clip has played past its end; OnInternalEndSkill
			// turns the Animator off, so this fires once per skill.
			if (_mainAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f)
			{
				OnInternalEndSkill();
			}
		}
	}

	public void OnFocusSkill(AnimationClip animationClip, int direction, bool isRootCamera)
	{
		if (!_isInit || animationClip == null)
			return;

		// The caster must be pushed beforehand because the tween targets its position.
		if (_casterGO == null)
			return;

		if (!RootParent.activeSelf)
			RootParent.SetActive(true);

		// Saved so that OnInternalEndSkill can tween back to it.
		_defaultPosition = transform.localPosition;
		_direction = direction;
		_isRootAnim = isRootCamera;

		if (!_isRootAnim)
		{
			//ROOT MOVE TO HERO
			RootParent.transform.DOMove
			(
				_casterGO.transform.position, FOCUS_TIME
			).OnComplete(new TweenCallback(OnTweenToCasterComplete)).SetEase(Ease.OutCubic);
			//CAM MOVE TO DEFALT
			transform.DOLocalMove(GameDefine.CameraPositionDefault, FOCUS_TIME).SetEase(Ease.OutCubic); ;
		}
		else
		{
			transform.DOLocalMove
			(
				 GameDefine.CameraPositionDefault, 0.1f
			).OnComplete(new TweenCallback(OnTweenToCasterComplete)).SetEase(Ease.OutCubic);
		}

		// LateUpdate checks this clip, and it is cleared only when the return tween completes.
		_mainAnimationClip = animationClip;
		ReplaceClip(ANIMATION_CLIP_NAME, animationClip);
	}

	private void OnTweenToCasterComplete()
	{
		if (!_isRootAnim)
		{
			RootParent.transform.SetParent(_casterGO.transform);
		}

		// Example: with direction -1 and an x scale of 1, the root becomes (-1, 1, 1);
		// OnTweenBackCameraComplete sets it back to one.
		RootParent.transform.localScale = new Vector3(RootParent.transform.localScale.x * _direction, 1, 1);
		RootParent.transform.localPosition = Vector3.zero;

		//ON ANIMATION
		_mainAnimator.enabled = true;
	}

	private void OnTweenBackCameraComplete()
	{
		OnFocusAllCharacter();

		RootParent.transform.DOKill();
		RootParent.transform.localPosition = Vector3.zero;
		RootParent.transform.localScale = Vector3.one;
		transform.localPosition = _defaultPosition;

		_mainAnimationClip = null;

		// Slow motion is reset only when its time scale is within 0.0001 of 1.
		if (System.Math.Abs(1 - _slowMotion.TimeScale) <= 0.0001)
		{
			_slowMotion.ResetSlowMotion();
		}
	}

	private void OnInternalEndSkill()
	{
		//OFF ANIMATION
		_mainAnimator.enabled = false;

		if (!_isRootAnim)
		{
			// Moves back under the object found by name at init, and the world-space tween below
			// then returns the root to the origin.
			RootParent.transform.SetParent(_rootDefault.transform);
		}

		if (!Utilities.Vector3Equal(_defaultPosition, transform.localPosition))
		{
			transform.DOLocalMove(_defaultPosition, FOCUS_TIME).SetEase(Ease.OutCubic);
		}

		RootParent.transform.DOMove(Vector3.zero, FOCUS_TIME).OnComplete(new TweenCallback(OnTweenBackCameraComplete)).SetEase(Ease.OutCubic);;
	}

	public void OnFadeInComplete()
	{
		_mainAnimator.enabled = false;

		if (onFadeComplete != null)
		{
			onFadeComplete();
		}
	}

	#endregion

	#region Battle skill
	public void OnSkillStart()
	{

	}

	public void OnSkillCustom(int type)
	{
	}

	public void OnSkillFocusTargetImmediate()
	{
		if (_isRootAnim)
			return;

		if (_targets.Count > 0 && _targets[0] != null)
		{
			RootParent.transform.SetParent(_targets[0].transform);
			RootParent.transform.localPosition = Vector3.zero;
		}
	}

	public void RootAnimation() {}

	public void OnSkillFocusTarget(float timeTween)
	{
		if (_isRootAnim)
			return;

		if (_targets.Count > 0 && _targets[0] != null)
		{
			RootParent.transform.DOMove(_targets[0].transform.position, timeTween).SetEase(Ease.InOutCubic);
		}
	}

	public void OnSkillEnd()
	{

	}

	#endregion

	#region Foccus character
	public void OnFocusTargetCharacter()
	{
		if (_mainCamera == null)
			return;

		// Lets OnFocusAllCharacter undo the layer focus only after it was applied, and only once.
		_isChangedFocus = true;
		CameraLayerFilter.SetFocus(_targets);
		CameraLayerFilter.SetFocus(_casterGO, false);
	}

	public void OnFocusAllCharacter()
	{
		if (_mainCamera == null || !_isChangedFocus)
			return;

		CameraLayerFilter.SetDefault(_targets);
		CameraLayerFilter.SetDefault(_casterGO, false);
		_isChangedFocus = false;
		_targets.Clear();
		_casterGO = null;
	}
	#endregion

	#region Utilities
	private void ReplaceClip(string clipName, AnimationClip overrideClip)
	{
		// Built once around the Animator's controller as it is at that moment; later skills only
		// swap the clip under the given name.
		if (m_overrideController == null)
		{
			m_overrideController = new AnimatorOverrideController();
			m_overrideController.runtimeAnimatorController = _mainAnimator.runtimeAnimatorController;
		}

		//Thay doi animation
		m_overrideController[clipName] = overrideClip;

		// Assigned only when not already in place, so repeated skills don't reassign the
		// controller.
		if (!object.ReferenceEquals(_mainAnimator.runtimeAnimatorController, m_overrideController))
		{
			_mainAnimator.runtimeAnimatorController = m_overrideController;
		}
	}

	private void DisposeListGO(List<GameObject> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			list[i] = null;
		}

		list.Clear();
	}
	#endregion

	#region Utilities static
	/// <summary>
	/// RootAnimation?
	/// </summary>
	/// <param name="clip"></param>
	/// <returns></returns>
	public static bool IsRootAnimation(AnimationClip clip)
	{
		var events = clip.events;
		// True when any event on the clip names the RootAnimation function.
		return events.Where(evt => evt.functionName == "RootAnimation").ToList().Count > 0;
	}

	#region Zoom effect
	public void OnZoom(ZoomType zoom)
	{
		Ease easeType = Ease.OutCubic;

		if (zoom == ZoomType.ZOOM_OUT)
		{
			easeType = Ease.InCubic;
		}

		transform.DOLocalMove(GetZoomPosition(zoom), 0.9f).SetEase(easeType);
	}

	private Vector3 GetZoomPosition(ZoomType zoom)
	{
		// The starting 50 never survives, because every ZoomType value takes one of the three
		// branches; x is kept, and y is 0 except for zoom out.
		float z = 50;
		float y = 0;

		if (zoom == ZoomType.ZOOM_IN)
		{
			z = -5f;
		}
		else if (zoom == ZoomType.ZOOM_OUT)
		{
			z = -50;
			y = CAMERA_Y_ZOOM;
		}
		else
		{
            z = DEFAULT_CAMERA_POSITION.z;
        }

		return new Vector3(transform.localPosition.x, y, z);
	}

	public void InitPosition(Vector3 position)
	{
		RootParent.transform.position = position;
		// Starts close in at z -5 with the root at the given point; FadeStartBattle later tweens
		// both back to the origin and ZCamera.
		transform.localPosition = GetZoomPosition(ZoomType.ZOOM_IN);
	}

	public void FadeStartBattle(float duration)
	{
		RootParent.transform.DOMove(Vector3.zero, duration);
		Vector3 target = new Vector3(0, 0, this.ZCamera);
		transform.DOLocalMove(target, duration, false);
	}

	public void ChangeCameraPosition(Vector3 to, bool isFlossy = true)
	{
		// Depth grows with the distance of to.z from -10: for to.z = -5 and ZCamera -10, x = 6 and
		// z becomes -60. The non-tween path sets the world position, while the tween sets the
		// local one.
		float x = Math.Abs(10 + to.z) + 1;
		to.z = x * ZCamera;

		if (isFlossy)
		{
			transform.DOLocalMove(to, 1f, false);
		}
		else
		{
			transform.position = to;
		}
	}

	#endregion
	#endregion

	#region Camera size, position
	private void SetTargetRatio()
	{
		//Set aspect ratio cho camera
		float windowaspect = (float)Screen.width / (float)Screen.height;

		// Example: on a 4:3 screen the ratio is 0.75, the orthographic size becomes 3 / 0.75 = 4,
		// and the depth is (4 - 2) / 5.44 * 50 + 1 ≈ 19.38, negated to -19.38. At a ratio above 1
		// the depth stays -10 and the camera is not moved.
		float scalewidth = windowaspect / _targetAspect;

		// If scaled width of screen is smaller than what we want, then adjust the FoV so that we get the fov we designed for.
		if (scalewidth <= 1)
		{
			_targetOrthographic = DEFAULT_CAMERA_SIZE / scalewidth;
			_zCamera = (_targetOrthographic - MIN_CAM_SIZE) / MAX_CAM_SIZE * 50 + 1;
			_zCamera *= -1;
			_mainCamera.transform.localPosition = new Vector3(0, 0, _zCamera);
		}
	}

	
	#endregion
}
