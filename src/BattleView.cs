/*
 * Presents a turn-based battle on screen and drives its fixed-step logic from Unity's frame loop.
 * Hero, projectile and skill-icon views are created into team and holder objects, and pooled
 * effect objects are placed according to each command. Loading runs as a chain of command
 * handlers: CreateLoadingViewExecuted leads to CreateBattleCommand, and VerifyResourceDoneExecuted
 * warms skeletons and pools and packs icons into an atlas before running CreateHeaderCommand and
 * BeforeLoadBattle. LoadBattleDoneExecuted then builds the parallax layers, camera, music and
 * speed, and CloseLoadingBattleExecuted reveals the battle. Much of the UI reads shared state
 * built earlier in that chain, such as IconsCapture for turn-order icons and EffectsBattle for
 * effect cleanup. Speed, auto-play and skill-visibility choices are stored in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Core.MVVM;
using TMPro;
using System.Linq.Expressions;
using System.Collections;
using Spine.Unity;
using JsonFx.Json;
using Assets.Ayakashi2.Scripts.ViewBattle;

public class BattleView : BattleViewBase
{
	/// <summary>
	/// Starting value of _maxSpeed. SetMaxSpeed may later raise the cap to 3.
	/// </summary>
	private const int DEFAULT_MAX_SPEED = 2;

	/// <summary>
	/// Every turn-order icon alive under StackHero, kept in creation order. Their on-screen order
	/// comes from sibling indices, not from the order of this list.
	/// </summary>
	[HideInInspector]
	public List<StackHeroIcon> StackHeroesIcon = new List<StackHeroIcon>();

	public GameObject heroBattle;

	public GameObject battleEffectPrefab;

	public GameObject buffEffectPrefab;

	public GameObject projectileBattlePrefab;

	public GameObject heroSummonIconPrefab;

	public GameObject header;

	public GameObject skillBattleIconManagerPrefab;

	public Transform effecHolder;

	public Transform projectileHolder;

	public GameObject loadingForBattle;

	public GameObject SkillHolder;

	public Transform StackHero;

	public GameObject StackHeroIconPrefab;

	[HideInInspector]
	public GameObject captureSkillIconPrefab;

	[HideInInspector]
	public GameObject SoulPrefab;

	public TextMeshProUGUI Title;

	public GameObject SkillDescription;

	public TextMeshProUGUI DescriptionText;

	public Canvas UICanvas;

	public Image TitleWave;

	public TextMeshProUGUI WaveText;

	public TextMeshProUGUI BoostSpeedText;

	public TextMeshProUGUI ShowSkillText;

	public GameObject SummonHeroIconParent;

	[HideInInspector]
	public GameObject HealthBarOfAllCharacter;

	[HideInInspector]
	public GameObject Souls;

	[HideInInspector]
	public GameObject Animations;

	[HideInInspector]
	public LayerParallaxManager ParallaxManager;

	[HideInInspector]
	public CameraWork Camera;

	public GameObject Team2;

	public GameObject Team1;

	public Toggle ButtonAuto;

	public AnimButton ButtonPause;

	public AnimButton ButtonChat;

	public AnimButton ButtonX2;

	/// <summary>
	/// Ranges from 1 to _maxSpeed. BoostSpeed cycles it, and SetSpeed persists it.
	/// </summary>
	private int _currentSpeed = 1;

	private int _maxSpeed = DEFAULT_MAX_SPEED;

	private Camera _cameraUI;

	protected GameObject _animation;

	[HideInInspector]
	public HeroSummonIconViewModel HeroSummonIcon;

	[HideInInspector]
	public HeroSummonIconView HeroSummonIconView;

	/// <summary>
	/// Interval subscription created by CheckForEachSecond and disposed in OnDestroy.
	/// </summary>
	[HideInInspector]
	private IDisposable _disposable;

	private LoadingForBattleView _loadingForBattleView;

	public GameObject Overlay;

	public GameObject LoadingToResume;

	/// <summary>
	/// Texture that holds every sprite in IconsCapture. It is destroyed together with them in
	/// OnDestroy.
	/// </summary>
	private Texture2D AtlasSkillIcon;

	/// <summary>
	/// Keys are hero icon ids and skill icon ids, plus -1 and -2 for the team 1 and team 2 border
	/// images. It is filled by InitSkillsToCapture and read when turn-order icons are created.
	/// </summary>
	public Dictionary<long, Sprite> IconsCapture;

	/// <summary>
	/// True from the start of a boss cut-in until its callback runs. A reconnect that finishes
	/// loading during that time keeps the UI canvas transparent.
	/// </summary>
	private bool _isCutIn;

	/// <summary>
	/// Looks up the camera tagged "CameraUI" the first time it is read and reuses it after that.
	/// </summary>
	public Camera CameraUI
	{
		get
		{
			if (_cameraUI == null)
			{
				_cameraUI = GameObject.FindGameObjectWithTag("CameraUI").GetComponent<Camera>();
			}
			return _cameraUI;
		}
	}

	/// <summary>
	/// Effects currently shown. Each create handler adds one, and ResetEffects destroys all of
	/// them.
	/// </summary>
	[HideInInspector]
	public List<EffectBattle> EffectsBattle = new List<EffectBattle>();

	/// <summary>
	/// Cleared together with EffectsBattle in ResetEffects.
	/// </summary>
	[HideInInspector]
	public List<long> EffectsBattleId = new List<long>();

	public override void Bind()
	{
		base.Bind();
	}

	public override void AfterBind()
	{
		base.AfterBind();
		// Both lookups go by scene object name, so the scene must contain objects called
		// "BattleViewContent" and "MainCamera" with these components.
		ParallaxManager = GameObject.Find("BattleViewContent").GetComponent<LayerParallaxManager>();
		Camera = GameObject.Find("MainCamera").GetComponent<CameraWork>();
		// Gives the view model a way to clear this view's effects. PauseWhenQuitBattleExecuted
		// calls it through the view model.
		base.Battle.ResetEffects = ResetEffects;
		if (UICanvas != null && CameraUI != null)
		{
			// Renders the UI canvas with the UI camera. Clearing only depth lets the UI draw over
			// what the main camera has already drawn.
			UICanvas.renderMode = RenderMode.ScreenSpaceCamera;
			UICanvas.worldCamera = CameraUI;
			CameraUI.clearFlags = CameraClearFlags.Depth;
			CameraUI.backgroundColor = Color.black;
		}
		// The subscriptions are made before the close command is published, so that publish
		// reaches this view and the description panel starts hidden.
		uFrame.Kernel.uFrameKernel.Instance.OnEvent<OpenSkillDescriptionCommand>().Subscribe(OpenSkillDescriptionCommandHandler);
		uFrame.Kernel.uFrameKernel.Instance.OnEvent<CloseSkillDescriptionCommand>().Subscribe(CloseSkillDescriptionCommandHandler);
		uFrame.Kernel.uFrameKernel.Instance.Publish(new CloseSkillDescriptionCommand());
		CheckOnOrOffButton();
		if (TitleWave != null)
		{
			// The wave title starts fully transparent. PrepareBattleExecuted fades it in only for
			// multi-wave battles.
			TitleWave.GetComponent<CanvasGroup>().alpha = 0f;
		}
		TimeScaleBehaviour component = GetComponent<TimeScaleBehaviour>();
		if (component != null)
		{
			// Both time-scale hooks are replaced with empty delegates, so anything assigned to
			// them before this point no longer runs.
			component.OnStart = delegate
			{
			};
			component.OnComplete = delegate
			{
			};
		}
		if (ButtonX2 != null)
		{
			ButtonX2.AlwaysInteractable = true;
		}
	}

	/// <summary>
	/// While a tutorial runs, pause and chat are disabled. They are not re-enabled here.
	/// </summary>
	protected virtual void CheckOnOrOffButton()
	{
		if (Service<TutorialService>.Instance.IsRunningTutorial())
		{
			if (ButtonPause != null)
			{
				ButtonPause.Interactable = false;
			}
			if (ButtonChat != null)
			{
				ButtonChat.Interactable = false;
			}
		}
	}

	public void CloseSkillDescriptionCommandHandler(CloseSkillDescriptionCommand command)
	{
		if (SkillDescription != null)
		{
			SkillDescription.SetActive(value: false);
		}
	}

	/// <summary>
	/// Fills and shows the description panel, then moves it next to the tapped skill icon.
	/// DescriptionText is written without its own null check.
	/// </summary>
	public void OpenSkillDescriptionCommandHandler(OpenSkillDescriptionCommand command)
	{
		if (SkillDescription != null)
		{
			DescriptionText.text = command.Description;
			SkillDescription.SetActive(value: true);
			SkillDescription.transform.position = CaculateSkillDescriptionPosition(command.SkillIconPosition);
			Debug.Log("Skill Description: " + SkillDescription.transform.position);
		}
	}

	/// <summary>
	/// Shifts the panel left by half its width scaled by 1/78, and up by 0.1. For example, a width
	/// of 390 gives 195 / 78 = 2.5 units to the left. Z is forced to 0.
	/// </summary>
	private Vector3 CaculateSkillDescriptionPosition(Vector3 skillIconPosition)
	{
		float num = SkillDescription.GetComponent<RectTransform>().sizeDelta.x * 0.5f;
		return new Vector3(skillIconPosition.x - num / 78f, skillIconPosition.y + 0.1f, 0f);
	}

	/// <summary>
	/// Toggles are ignored while reconnecting. Otherwise the choice is stored and sent to the
	/// battle as the current user's auto state.
	/// </summary>
	public virtual void TogglePlayerAuto()
	{
		if (!base.Battle.IsReconnecting)
		{
			PlayerPrefs.SetInt(GameDefine.IS_AUTO_IN_BATTLE, ButtonAuto.isOn ? 1 : 0);
			base.Battle.CreateUserState(Service<UserInfoService>.Instance.UserInfo.Id, ButtonAuto.isOn);
		}
	}

	public void ToggleShowOrHideSkill()
	{
		// Reads the current state from whether SkillHolder is active in the hierarchy, then flips
		// it.
		SetShowOrHideSkill(!SkillHolder.activeInHierarchy);
	}

	protected void SetShowOrHideSkill(bool isShow)
	{
		// The preference is saved even when SkillHolder is null.
		PlayerPrefs.SetInt(GameDefine.IS_SHOW_SKILLS, isShow ? 1 : 0);
		if (SkillHolder != null)
		{
			if (ShowSkillText != null)
			{
				ShowSkillText.text = string.Format((!isShow) ? Localize.Get("DISPLAY_SKILL_OFF") : Localize.Get("DISPLAY_SKILL_ON"));
			}
			SkillHolder.SetActive(isShow);
		}
	}

	/// <summary>
	/// Wraps back to 1 after the cap. With a cap of 2 the speed goes 1, 2, 1. With a cap of 3 it
	/// goes 1, 2, 3, 1.
	/// </summary>
	public void BoostSpeed()
	{
		_currentSpeed++;
		if (_currentSpeed > _maxSpeed)
		{
			_currentSpeed = 1;
		}
		SetSpeed(_currentSpeed);
	}

	/// <summary>
	/// The cap is 3 only while the pass speed bonus is active; otherwise it is 2.
	/// </summary>
	protected void SetMaxSpeed()
	{
		if (Service<PassBonusService>.Instance.IsDuringPassBonusSpeedX3)
		{
			_maxSpeed = 3;
		}
		else
		{
			_maxSpeed = 2;
		}
	}

	/// <summary>
	/// Restores the saved speed within the current cap. A saved 0 becomes 1, and a saved 3 becomes
	/// 2 once the bonus has ended.
	/// </summary>
	protected void SetLastSpeed()
	{
		SetMaxSpeed();
		int num = PlayerPrefs.GetInt(GameDefine.BOOST_SPEED, 1);
		if (num == 0)
		{
			num = 1;
		}
		else if (num > _maxSpeed)
		{
			num = _maxSpeed;
		}
		SetSpeed(num);
	}

	/// <summary>
	/// Values of 0 or less become 1. The chosen value sets the battle time scale and is persisted.
	/// </summary>
	protected void SetSpeed(int speed)
	{
		if (speed <= 0)
		{
			speed = 1;
		}
		_currentSpeed = speed;
		BattleManager.Instance.TimeScale = speed;
		// Sound pitch is raised to 1.5 only above speed 2, so only at speed 3.
		AudioManager.Instance.SoundPitch = ((speed > 2) ? 1.5f : 1f);
		PlayerPrefs.SetInt(GameDefine.BOOST_SPEED, speed);
		if (BoostSpeedText != null)
		{
			BoostSpeedText.text = string.Format(Localize.Get("AUTO_SPEED"), speed);
		}
	}

	/// <summary>
	/// Creates the loading screen under the UI canvas with unit scale and zero local position. It
	/// then fetches the player's leader asynchronously and starts the battle in that callback.
	/// </summary>
	public override void CreateLoadingViewExecuted(CreateLoadingViewCommand command)
	{
		_loadingForBattleView = (uFrame.MVVM.Views.ViewExtensions.InstantiateView(base.transform, loadingForBattle, base.Battle.LoadingForBattle, null) as LoadingForBattleView);
		if (_loadingForBattleView != null)
		{
			_loadingForBattleView.transform.SetParent(UICanvas.transform);
			_loadingForBattleView.transform.localScale = new Vector3(1f, 1f, 1f);
			_loadingForBattleView.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		Service<UserInfoService>.Instance.GetMyLeader(delegate(UserHero leader)
		{
			if (leader != null)
			{
				// When no leader comes back, LeaderOfTeam1 keeps its previous value, and the
				// battle is still created.
				base.Battle.LeaderOfTeam1 = leader;
			}
			base.Battle.Execute(new CreateBattleCommand());
		});
	}

	/// <summary>
	/// Fixed-step accumulator that runs only while the battle is running or finished. Frame time is
	/// subtracted from CurrentTick, and each time it reaches zero one TickInterval is added back
	/// and one logic step runs. Example: with TickInterval 0.1, CurrentTick 0.05 and a 0.22 s
	/// frame, the tick goes to -0.17, then -0.07 after one step, then 0.03 after a second step. So
	/// two steps run in that frame.
	/// </summary>
	public override void Update()
	{
		base.Update();
		if (!(BattleManager.Instance.battle == null) && BattleManager.Instance.battleViewModel != null && (BattleManager.Instance.battleViewModel.IsRunning || BattleManager.Instance.battleViewModel.IsFinishBattle))
		{
			base.Battle.CurrentTick -= Time.deltaTime;
			while (base.Battle.CurrentTick <= 0f)
			{
				// A logic step can clear the battle view model, for example on quit. Checking it
				// here stops the loop from stepping a battle that is gone.
				if (BattleManager.Instance.battleViewModel == null)
				{
					break;
				}
				base.Battle.CurrentTick += base.Battle.TickInterval;
				// A running battle gets full logic steps. A finished one only gets its pending
				// callbacks processed.
				if (base.Battle.IsRunning)
				{
					base.Battle.Update();
				}
				else
				{
					base.Battle.UpdateCallBack();
				}
				// In overclocking mode every tick also runs the extra logic pass.
				if (base.Battle.IsOverclocking)
				{
					base.Battle.LogicOverlocking();
				}
			}
		}
	}

	/// <summary>
	/// Player heroes and enemies use the same prefab; only the parent object differs (Team1 here,
	/// Team2 for enemies).
	/// </summary>
	public override ViewBase HeroesCreateView(ViewModel viewModel)
	{
		return InstantiateView(viewModel, heroBattle, Team1);
	}

	/// <summary>
	/// Places the new hero at its starting position before it is first drawn.
	/// </summary>
	public override void HeroesAdded(ViewBase view)
	{
		HeroBattleView heroBattleView = (HeroBattleView)view;
		heroBattleView.transform.position = heroBattleView.PositionInit;
	}

	public override void HeroesRemoved(ViewBase view)
	{
		HeroBattleView heroBattleView = view as HeroBattleView;
		heroBattleView.DestroyHero();
	}

	public override ViewBase HeroesEnemyCreateView(ViewModel viewModel)
	{
		return InstantiateView(viewModel, heroBattle, Team2);
	}

	public override void HeroesEnemyAdded(ViewBase view)
	{
		HeroBattleView heroBattleView = (HeroBattleView)view;
		heroBattleView.transform.position = heroBattleView.PositionInit;
	}

	/// <summary>
	/// Enemies have their health bar destroyed before the hero itself, unlike team 1 heroes.
	/// </summary>
	public override void HeroesEnemyRemoved(ViewBase view)
	{
		HeroBattleView heroBattleView = view as HeroBattleView;
		heroBattleView.HeroBattle.Execute(new DestroyHealthBarCommand());
		heroBattleView.DestroyHero();
	}

	/// <summary>
	/// Fades the front layer back in first if any effect had hidden it. Then it destroys every
	/// effect and empties both lists, so the next effect starts from a clean list.
	/// </summary>
	public void ResetEffects()
	{
		if (EffectsBattle.FirstOrDefault((EffectBattle x) => x.IsHideFrontground) != null)
		{
			base.Battle.Execute(new FadeInLayerParalaxCommand());
		}
		for (int i = 0; i < EffectsBattle.Count; i++)
		{
			EffectBattle effectBattle = EffectsBattle[i];
			effectBattle.OnDestroyEffect();
		}
		EffectsBattle.Clear();
		EffectsBattleId.Clear();
	}

	public override ViewBase ProjectilesCreateView(ViewModel viewModel)
	{
		return InstantiateView(viewModel, projectileBattlePrefab, projectileHolder.gameObject);
	}

	/// <summary>
	/// Resets scale and rotation and syncs the view position to the model. It then multiplies the x
	/// scale by the caster's Direction, so a Direction of -1 mirrors the projectile horizontally.
	/// </summary>
	public override void ProjectilesAdded(ViewBase view)
	{
		ProjectileBattleView projectileBattleView = (ProjectileBattleView)view;
		projectileBattleView.transform.localScale = new Vector3(1f, 1f, 1f);
		projectileBattleView.transform.localEulerAngles = Vector3.zero;
		projectileBattleView.ProjectileBattle.PositionView = projectileBattleView.ProjectileBattle.PositionModel;
		projectileBattleView.transform.localScale = new Vector3(projectileBattleView.ProjectileBattle.Caster.Direction * projectileBattleView.transform.localScale.x, projectileBattleView.transform.localScale.y, projectileBattleView.transform.localScale.z);
		projectileBattleView.LoadMainObject();
	}

	/// <summary>
	/// If the projectile's effect has a SkillEffect, destroying the projectile waits until that
	/// effect reports it is complete. Without an effect, or without the component, the projectile
	/// is destroyed at once.
	/// </summary>
	public override void ProjectilesRemoved(ViewBase view)
	{
		ProjectileBattleView projectileBattle = (ProjectileBattleView)view;
		if (projectileBattle.Effect == null)
		{
			projectileBattle.DestroyProjectile();
			return;
		}
		SkillEffect component = projectileBattle.Effect.GetComponent<SkillEffect>();
		if (component == null)
		{
			projectileBattle.DestroyProjectile();
			return;
		}
		component.onEffectComplete = delegate
		{
			projectileBattle.DestroyProjectile();
		};
		component.DestroyProjectile();
	}

	public override void FightExecuted(FightCommand command)
	{
	}

	public override void FinishBattleExecuted(FinishBattleCommand command)
	{
	}

	public override ViewBase ListSkillBattleIconManagerCreateView(ViewModel viewModel)
	{
		return InstantiateView(viewModel, skillBattleIconManagerPrefab, SkillHolder);
	}

	public override void ListSkillBattleIconManagerAdded(ViewBase view)
	{
	}

	public override void ListSkillBattleIconManagerRemoved(ViewBase view)
	{
		UnityEngine.Object.Destroy(view.gameObject);
	}

	public override void OpenMenuExecuted(OpenMenuCommand command)
	{
	}

	/// <summary>
	/// Destroys all turn-order icons and resets the overlay to black with a 10 by 0 size. It then
	/// clears the battle cache and stops music and sounds. UnPauseMusic runs after StopMusic.
	/// </summary>
	public override void QuitExecuted(QuitCommand command)
	{
		if (StackHeroesIcon.Count > 0)
		{
			for (int i = 0; i < StackHeroesIcon.Count; i++)
			{
				StackHeroIcon stackHeroIcon = StackHeroesIcon[i];
				UnityEngine.Object.Destroy(stackHeroIcon.gameObject);
			}
			StackHeroesIcon.Clear();
		}
		if (Overlay != null)
		{
			Overlay.GetComponent<Image>().color = Color.black;
			RectTransform component = Overlay.GetComponent<RectTransform>();
			if (component != null)
			{
				component.sizeDelta = new Vector2(10f, 0f);
			}
		}
		BattleManager.Instance.ClearCache();
		AudioManager.Instance.StopMusic();
		AudioManager.Instance.StopAllSound();
		AudioManager.Instance.UnPauseMusic();
	}

	/// <summary>
	/// Pauses the battle and stops any pending resource verification. It then stops camera movement
	/// and clears effects through the delegate set in AfterBind.
	/// </summary>
	public override void PauseWhenQuitBattleExecuted(PauseWhenQuitBattleCommand command)
	{
		base.PauseWhenQuitBattleExecuted(command);
		base.Battle.PauseBattle(isPause: true);
		if (base.Battle.VerifyResource != null)
		{
			base.Battle.VerifyResource.Stop();
		}
		Camera.Kill();
		if (base.Battle.ResetEffects != null)
		{
			base.Battle.ResetEffects();
		}
	}

	/// <summary>
	/// Moves the parallax and camera to the next wave's point at once (isFlossy false), unlike the
	/// initial camera setup in LoadBattleDoneExecuted.
	/// </summary>
	public override void CallParallaxExecuted(CallParallaxCommand command)
	{
		ParallaxManager.OnNextWave();
		Vector3 cameraPointInWave = base.Battle.GetCameraPointInWave();
		Camera.ChangeCameraPosition(cameraPointInWave, isFlossy: false);
		base.Battle.PlaySoundEffectWithSoundKey("NextWave");
	}

	/// <summary>
	/// The wave banner appears only when there is more than one enemy wave. It shows CurrentWave +
	/// 1 of the total; for example CurrentWave 0 of 3 waves reads as wave 1 of 3. The banner fades
	/// in over 1 s, stays for 1.5 s and fades out over 0.5 s.
	/// </summary>
	public override void PrepareBattleExecuted(PrepareBattleCommand command)
	{
		if (TitleWave != null && base.Battle.WavesTeam2.Count > 1)
		{
			CanvasGroup canvasGroup = TitleWave.GetComponent<CanvasGroup>();
			canvasGroup.alpha = 0f;
			WaveText.text = string.Format(Localize.Get("DISPLAY_WAVE"), base.Battle.CurrentWave + 1, base.Battle.WavesTeam2.Count);
			DG.Tweening.Sequence sequence = DOTween.Sequence();
			sequence.Append(canvasGroup.DOFade(1f, 1f)).Append(DOVirtual.DelayedCall(1.5f, delegate
			{
			})).Append(canvasGroup.DOFade(0f, 0.5f))
				.OnComplete(delegate
				{
				});
		}
	}

	/// <summary>
	/// Runs once resources are verified. It initialises each verified skeleton once, fills the
	/// object pools, builds the list of icons to capture and starts packing them. It finishes
	/// through CallBackNextAction.
	/// </summary>
	public override void VerifyResourceDoneExecuted(VerifyResourceDoneCommand command)
	{
		for (int i = 0; i < base.Battle.VerifyResource.ResourcesSkeleton.Count; i++)
		{
			long assetBundleId = base.Battle.VerifyResource.ResourcesSkeleton[i];
			// Each skeleton is loaded, initialised on a temporary SkeletonAnimation, and then the
			// temporary object is destroyed.
			AssetLoaderManager.Instance.LoadSkeleton(assetBundleId, delegate(SkeletonDataAsset skeletonDataAsset)
			{
				if (skeletonDataAsset != null)
				{
					GameObject gameObject = new GameObject();
					SkeletonAnimation skeletonAnimation = gameObject.AddComponent<SkeletonAnimation>();
					skeletonAnimation.skeletonDataAsset = skeletonDataAsset;
					skeletonAnimation.Initialize(overwrite: true);
					UnityEngine.Object.Destroy(gameObject);
				}
			}, true, false, false);
		}
		Singleton<DamagePopupSingleton>.Instance.Init();
		// Creates `limit` instances of a prefab and hands each to the pool. Only the first damage
		// popup of the batch has its text set to the digits 1 to 9 before it is pooled.
		Action<int, UnityEngine.Object, ObjectPoolType> action = delegate(int limit, UnityEngine.Object prefab, ObjectPoolType poolType)
		{
			for (int j = 0; j < limit; j++)
			{
				if (prefab != null)
				{
					GameObject gameObject2 = UnityEngine.Object.Instantiate(prefab) as GameObject;
					if (poolType == ObjectPoolType.TypeDamagePopup && j == 0)
					{
						SpriteText component = gameObject2.GetComponent<SpriteText>();
						component.SetText("123456789");
					}
					Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(gameObject2, poolType);
				}
			}
		};
		// Returns how many instances are still needed to reach the target: 0 when the pool already
		// holds at least `limit`, otherwise the difference. For example, 12 pooled with a target
		// of 30 creates 18, and 35 pooled creates none.
		Func<int, ObjectPoolType, int> func = (int limit, ObjectPoolType poolType) => limit = ((Singleton<ObjectPoolManager>.Instance.NumberObjectPoolWithType(poolType) >= limit) ? 0 : (limit - Singleton<ObjectPoolManager>.Instance.NumberObjectPoolWithType(poolType)));
		action(func(30, ObjectPoolType.TypeDamagePopup), Resources.Load("Prefabs/DamagePopupSprite"), ObjectPoolType.TypeDamagePopup);
		action(func(10, ObjectPoolType.TypeTextPopup), Resources.Load("Prefabs/TextPopup"), ObjectPoolType.TypeTextPopup);
		action(func(20, ObjectPoolType.TypeBuffEffect), buffEffectPrefab, ObjectPoolType.TypeBuffEffect);
		action(func(5, ObjectPoolType.TypeAimEffect), battleEffectPrefab, ObjectPoolType.TypeAimEffect);
		action(func(1, ObjectPoolType.TypeBGEffect), battleEffectPrefab, ObjectPoolType.TypeBGEffect);
		action(func(1, ObjectPoolType.TypeCasterEffect), battleEffectPrefab, ObjectPoolType.TypeCasterEffect);
		action(func(1, ObjectPoolType.TypeCutInEffect), battleEffectPrefab, ObjectPoolType.TypeCutInEffect);
		action(func(20, ObjectPoolType.TypeImpactEffect), battleEffectPrefab, ObjectPoolType.TypeImpactEffect);
		action(func(1, ObjectPoolType.TypeMainEffect), battleEffectPrefab, ObjectPoolType.TypeMainEffect);
		action(func(1, ObjectPoolType.TypeSpecialImpactEffect), battleEffectPrefab, ObjectPoolType.TypeSpecialImpactEffect);
		if (Title != null)
		{
			Title.text = base.Battle.BattleInputData.Title;
		}
		// The capture list starts with the border entries -2 and -1 as plain IconCapture objects,
		// which InitSkillsToCapture loads as borders. Hero icons follow, each id only once.
		List<IconCapture> list = new List<IconCapture>();
		for (int j = -2; j < 0; j++)
		{
			IconCapture item = new IconCapture
			{
				Id = j
			};
			list.Add(item);
		}
		foreach (HeroVerify item in base.Battle.VerifyResource.HeroesNeedVerify)
		{
			HeroVerify hero = item;
			if (list.All((IconCapture x) => x.Id != hero.Hero.HeroIcon))
			{
				HeroIconCapture item2 = new HeroIconCapture
				{
					Id = hero.Hero.HeroIcon
				};
				list.Add(item2);
			}
		}
		// Adds the icons of active skills of team 1 heroes that pass CanCaptureSkillIcon, skipping
		// any id already in the list. The hero's type is kept so the icon can be drawn for it.
		foreach (HeroBase item3 in base.Battle.VerifyResource.HeroesTeam1)
		{
			for (int k = 0; k < item3.HeroBaseAttr.ListSkill.Count; k++)
			{
				MasterSkillBase masterSkillBase = item3.HeroBaseAttr.ListSkill[k];
				if (!(masterSkillBase is MasterSkillActive))
				{
					continue;
				}
				MasterSkillActive skillActive = (MasterSkillActive)masterSkillBase;
				if (CanCaptureSkillIcon(skillActive.SkillType) && list.All((IconCapture x) => x.Id != skillActive.IconId))
				{
					SkillIconCapture item4 = new SkillIconCapture
					{
						Id = masterSkillBase.IconId,
						HeroType = item3.Master.Type
					};
					list.Add(item4);
				}
			}
		}
		// The final step runs one frame after it is triggered. It drops VerifyResource, creates
		// the header and lets the command continue to battle loading.
		Action action2 = delegate
		{
			Observable.TimerFrame(1)
				.Subscribe(delegate
				{
					base.Battle.VerifyResource = null;
					base.Battle.Execute(new CreateHeaderCommand());
					command.BeforeLoadBattle();
				});
		};
		if (ShowSkillText != null)
		{
			ShowSkillText.text = string.Format(Localize.Get("DISPLAY_SKILL_ON"));
		}
		// Three Increase calls are matched by three Decrease calls. One comes from the
		// icon-capture callback, one from the sound-verification callback (only if a battle view
		// model still exists), and one at the end of this method. The first of the three Increase
		// calls goes with that last Decrease, which keeps the count raised until both jobs have
		// been started.
		base.Battle.CallBackNextAction.SetActionCallBack(action2, true);
		base.Battle.CallBackNextAction.Increase();
		base.Battle.CallBackNextAction.Increase();
		StartCoroutine(InitSkillsToCapture(list, delegate
		{
			base.Battle.CallBackNextAction.Decrease();
		}));
		base.Battle.CallBackNextAction.Increase();
		List<long> list2 = new List<long>();
		list2.AddRange(BattleManager.Instance.AllSoundCommonInBattle);
		// A second verification for only the common battle sounds replaces the previous one. The
		// hero and skeleton lists passed here are empty.
		base.Battle.VerifyResource = null;
		base.Battle.VerifyResource = VerifyResourceManager.Instance.Verify(new List<long>(), new List<long>(), list2, delegate(VerifyResource verify)
		{
			if (BattleManager.Instance.battleViewModel != null)
			{
				base.Battle.VerifyResource = null;
				base.Battle.CallBackNextAction.Decrease();
			}
		});
		base.Battle.CallBackNextAction.Decrease();
	}

	/// <summary>
	/// Skills whose type is the enum's 0 value, and Atk2 skills, get no captured icon.
	/// </summary>
	protected virtual bool CanCaptureSkillIcon(SkillType skillType)
	{
		return skillType != 0 && skillType != SkillType.Atk2;
	}

	/// <summary>
	/// Builds one icon object per entry under a temporary holder at (1000, 1000), waits a frame,
	/// and packs them into an atlas of sprites. If the list or the prefab is null, the callback
	/// runs at once and nothing is packed.
	/// </summary>
	private IEnumerator InitSkillsToCapture(List<IconCapture> skillsToCapture, Action callback)
	{
		if (skillsToCapture == null || captureSkillIconPrefab == null)
		{
			callback();
			yield break;
		}
		List<GameObject> listGO = new List<GameObject>();
		GameObject holderTemp = new GameObject();
		holderTemp.name = "holderTemp";
		holderTemp.transform.SetParent(base.transform);
		holderTemp.transform.position = new Vector3(1000f, 1000f, 0f);
		for (int i = 0; i < skillsToCapture.Count; i++)
		{
			IconCapture icon = skillsToCapture[i];
			GameObject skillIcon = UnityEngine.Object.Instantiate(captureSkillIconPrefab);
			skillIcon.transform.SetParent(holderTemp.transform);
			skillIcon.transform.localPosition = Vector3.zero;
			CaptureSkillIcon component = skillIcon.GetComponent<CaptureSkillIcon>();
			if (component != null)
			{
				// The entry's runtime type decides what the icon shows: HeroIconCapture loads a
				// hero, SkillIconCapture loads a skill for a hero type, and anything else loads a
				// border.
				if (icon is HeroIconCapture)
				{
					component.LoadDataForHero(icon.Id);
				}
				else if (icon is SkillIconCapture)
				{
					component.LoadDataForSkill(icon.Id, ((SkillIconCapture)icon).HeroType);
				}
				else
				{
					component.LoadDataForBorder(icon.Id);
				}
			}
			listGO.Add(skillIcon);
		}
		yield return null;
		// Sprites from an earlier capture are destroyed before the dictionary is reused, so
		// repeated loads do not keep old sprites alive.
		if (IconsCapture != null)
		{
			foreach (KeyValuePair<long, Sprite> item in IconsCapture)
			{
				UnityEngine.Object.Destroy(item.Value);
			}
			IconsCapture.Clear();
		}
		else
		{
			IconsCapture = new Dictionary<long, Sprite>();
		}
		TexturePackerHelper.Instance.PackToSprites(listGO, 100, delegate(List<Sprite> sprites, Texture2D atlas)
		{
			AtlasSkillIcon = atlas;
			// Pairs sprite j with entry j and stops if fewer sprites came back. With duplicate ids
			// the first one wins, and a count mismatch is only logged.
			for (int j = 0; j < skillsToCapture.Count; j++)
			{
				if (j >= sprites.Count)
				{
					break;
				}
				Sprite value = sprites[j];
				long id = skillsToCapture[j].Id;
				if (!IconsCapture.ContainsKey(id))
				{
					IconsCapture.Add(id, value);
				}
			}
			if (IconsCapture.Count != skillsToCapture.Count)
			{
				Debug.Log("IconsCapture.Count: " + IconsCapture.Count + ";skillsToCapture.Count: " + skillsToCapture.Count);
			}
			sprites.Clear();
			listGO.Clear();
			// The temporary icons are destroyed and the callback runs before unused assets are
			// unloaded.
			UnityEngine.Object.Destroy(holderTemp);
			callback();
			Resources.UnloadUnusedAssets();
		});
	}

	/// <summary>
	/// Loads a Resources asset asynchronously and passes it to the callback as a GameObject. An
	/// asset of another type arrives as null.
	/// </summary>
	private IEnumerator LoadResourcePrefabAsync(string path, Action<GameObject> callback)
	{
		ResourceRequest loader = Resources.LoadAsync(path);
		yield return loader;
		if (loader != null)
		{
			if (loader.isDone)
			{
				GameObject clone = loader.asset as GameObject;
				if (callback != null)
				{
					callback(clone);
				}
			}
		}
	}

	/// <summary>
	/// Takes the auto toggle from the battle unless reconnecting. It then restores the saved speed
	/// and skill visibility, with skills shown by default.
	/// </summary>
	public virtual void CheckAutoAndSpeedWhenVerifyDone()
	{
		if (!base.Battle.IsReconnecting && ButtonAuto != null)
		{
			ButtonAuto.isOn = base.Battle.IsAutoCastForTeam1;
		}
		SetLastSpeed();
		bool isShow = PlayerPrefs.GetInt(GameDefine.IS_SHOW_SKILLS, 1) == 1;
		SetShowOrHideSkill(isShow);
	}

	/// <summary>
	/// InputBundle is a value type, but its lists are references. The preload callbacks therefore
	/// add objects to the same lists that OnInitWaveData received, even when a load completes after
	/// this call. Ids are added in request order, while objects are added in completion order.
	/// </summary>
	public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
	{
		LayerParallaxManager.InputBundle backgroundInput;
		backgroundInput.GoList = new List<GameObject>();
		backgroundInput.IdList = new List<long>();
		LayerParallaxManager.InputBundle groundInput;
		groundInput.GoList = new List<GameObject>();
		groundInput.IdList = new List<long>();
		LayerParallaxManager.InputBundle frontgroundInput;
		frontgroundInput.GoList = new List<GameObject>();
		frontgroundInput.IdList = new List<long>();
		LayerParallaxManager.InputBundle midgroundInput;
		midgroundInput.GoList = new List<GameObject>();
		midgroundInput.IdList = new List<long>();
		int total = base.Battle.MidgroundAssetBundles.Count + base.Battle.FrontgroundAssetBundles.Count + base.Battle.GroundAssetBundles.Count + base.Battle.BackgroundAssetBundles.Count;
		int couter = 0;
		Action<GameObject> callBackGoBackground = delegate(GameObject obj)
		{
			backgroundInput.GoList.Add(obj);
			couter++;
		};
		foreach (long backgroundAssetBundle in base.Battle.BackgroundAssetBundles)
		{
			backgroundInput.IdList.Add(backgroundAssetBundle);
			AssetLoaderManager.Instance.PreloadPrefab(backgroundAssetBundle, callBackGoBackground);
		}
		Action<GameObject> callBackGoGround = delegate(GameObject obj)
		{
			groundInput.GoList.Add(obj);
			couter++;
		};
		foreach (long groundAssetBundle in base.Battle.GroundAssetBundles)
		{
			groundInput.IdList.Add(groundAssetBundle);
			AssetLoaderManager.Instance.PreloadPrefab(groundAssetBundle, callBackGoGround);
		}
		Action<GameObject> callBackGoFrontground = delegate(GameObject obj)
		{
			frontgroundInput.GoList.Add(obj);
			couter++;
		};
		foreach (long frontgroundAssetBundle in base.Battle.FrontgroundAssetBundles)
		{
			frontgroundInput.IdList.Add(frontgroundAssetBundle);
			AssetLoaderManager.Instance.PreloadPrefab(frontgroundAssetBundle, callBackGoFrontground);
		}
		Action<GameObject> callBackGoMidground = delegate(GameObject obj)
		{
			midgroundInput.GoList.Add(obj);
			couter++;
		};
		foreach (long midgroundAssetBundle in base.Battle.MidgroundAssetBundles)
		{
			midgroundInput.IdList.Add(midgroundAssetBundle);
			AssetLoaderManager.Instance.PreloadPrefab(midgroundAssetBundle, callBackGoMidground);
		}
		ParallaxManager.OnInitWaveData(base.Battle.WavesTeam2.Count, backgroundInput, midgroundInput, groundInput, frontgroundInput, base.Battle.BattleConfigData.NextWaveSpeedRate);
		base.Battle.CalculateTotalHPOfTeam(isTeam1: true);
		base.Battle.CalculateTotalHPOfTeam(isTeam1: false);
		// With a conversation view present, music starts when that view reports a fade-in
		// completion with false. Without one, music starts immediately. OnDestroy removes this
		// trigger.
		if (Singleton<ConversationManager>.Instance.ConversationView != null)
		{
			Singleton<ConversationManager>.Instance.ConversationView.OnFadeInCompleteTrigger = delegate(bool b)
			{
				if (!b)
				{
					base.Battle.PlayMusic();
				}
			};
		}
		else
		{
			base.Battle.PlayMusic();
		}
		Vector3 cameraPointInWave = base.Battle.GetCameraPointInWave();
		Camera.ChangeCameraPosition(cameraPointInWave, isFlossy: true);
		ParallaxManager.OnSetupFog(base.Battle.BackgroundEnvironmentId);
		CheckAutoAndSpeedWhenVerifyDone();
		// A fresh battle closes its loading screen now. A reconnect instead shows the resume
		// screen (unless this is a test resume), and CloseLoadingBattleExecuted hides it later.
		if (!base.Battle.BattleInputData.IsReconnect)
		{
			base.Battle.Execute(new CloseLoadingBattleCommand());
		}
		else if (LoadingToResume != null && !base.Battle.IsTestResume)
		{
			LoadingToResume.SetActive(value: true);
		}
	}

	/// <summary>
	/// Hides the overlay and destroys the loading view. On a reconnect it also shows the animations
	/// of heroes that are alive and not frozen, hides the resume screen, and keeps the UI hidden if
	/// a boss cut-in is in progress.
	/// </summary>
	public override void CloseLoadingBattleExecuted(CloseLoadingBattleCommand command)
	{
		base.CloseLoadingBattleExecuted(command);
		base.Battle.Execute(new SetEnableForOverlayCommand
		{
			Argument = false
		});
		if (base.Battle.BattleInputData.IsReconnect)
		{
			for (int i = 0; i < base.Battle.AllHeroes.Count; i++)
			{
				HeroBattleViewModel heroBattleViewModel = base.Battle.AllHeroes[i];
				if (!heroBattleViewModel.IsDead && !BattleViewModel.HaveBuffAffects(heroBattleViewModel.BuffsEffect, BuffControlEffectType.Frozen))
				{
					heroBattleViewModel.IsVisibleAnimation = true;
				}
			}
			if (LoadingToResume != null && !base.Battle.IsTestResume)
			{
				LoadingToResume.SetActive(value: false);
			}
			if (_isCutIn)
			{
				CanvasGroup component = UICanvas.GetComponent<CanvasGroup>();
				if (component != null)
				{
					component.alpha = 0f;
				}
			}
		}
		if (_loadingForBattleView != null)
		{
			GameUtil.DestroyObj(_loadingForBattleView.gameObject, true, true, true, 0f);
		}
	}

	/// <summary>
	/// Dims the pause button to 70% opacity while a conversation is open.
	/// </summary>
	public override void IsOpenningConversationChanged(bool arg1)
	{
		base.IsOpenningConversationChanged(arg1);
		if (ButtonPause != null)
		{
			ButtonPause.GetComponent<Image>().color = ((!arg1) ? new Color(1f, 1f, 1f, 1f) : new Color(1f, 1f, 1f, 0.7f));
		}
	}

	/// <summary>
	/// Finishing the battle disables pause, speed and chat; un-finishing enables them again.
	/// </summary>
	public override void IsFinishBattleChanged(bool arg1)
	{
		base.IsFinishBattleChanged(arg1);
		if (ButtonPause != null)
		{
			ButtonPause.Interactable = !arg1;
		}
		if (ButtonX2 != null)
		{
			ButtonX2.Interactable = !arg1;
		}
		if (ButtonChat != null)
		{
			ButtonChat.Interactable = !arg1;
		}
	}

	public override void UpdateToogleAutoExecuted(UpdateToogleAutoCommand command)
	{
		base.UpdateToogleAutoExecuted(command);
		ButtonAuto.isOn = command.IsAuto;
	}

	public override void UpdateHeroHelperIconExecuted(UpdateHeroHelperIconCommand command)
	{
		base.UpdateHeroHelperIconExecuted(command);
		if (HeroSummonIconView != null)
		{
			if (command.WillUse)
			{
				HeroSummonIconView.WillUseHelper();
			}
			else
			{
				HeroSummonIconView.UnUseHelper();
			}
		}
	}

	public override void AnimationForStartBattleExecuted(AnimationForStartBattleCommand command)
	{
		base.AnimationForStartBattleExecuted(command);
		CreateAnimation(AnimationTextBattle.BattleStart, GameDefine.TIME_OF_ANIMATION_START, Vector3.zero);
		base.Battle.PlaySoundEffectWithSoundKey("textbattlestart_se");
	}

	public override void AnimationForNextWaveExecuted(AnimationForNextWaveCommand command)
	{
		base.AnimationForNextWaveExecuted(command);
		CreateAnimation(AnimationTextBattle.NextWave, GameDefine.TIME_OF_ANIMATION_NEXT_WAVE, Vector3.zero);
		base.Battle.PlaySoundEffectWithSoundKey("textnextbattle_se");
	}

	public override void AnimationForBossWarningExecuted(AnimationForBossWarningCommand command)
	{
		base.AnimationForBossWarningExecuted(command);
		CreateAnimation(AnimationTextBattle.BossWarning, GameDefine.TIME_OF_ANIMATION_BOSS_WARNING, Vector3.zero);
		base.Battle.PlaySoundEffectWithSoundKey("textbossappear_se");
		AudioManager.Instance.StopMusic();
	}

	public override void AnimationForEndBattleExecuted(AnimationForEndBattleCommand command)
	{
		base.AnimationForEndBattleExecuted(command);
		CreateAnimation(AnimationTextBattle.FinishBattle, GameDefine.TIME_OF_ANIMATION_END, Vector3.zero);
		base.Battle.PlaySoundEffectWithSoundKey("textbattleend_se");
	}

	public override void AnimationForBossLevelUpExecuted(AnimationForBossLevelUpCommand command)
	{
		base.AnimationForBossLevelUpExecuted(command);
		CreateAnimation(AnimationTextBattle.BossLevelUp, GameDefine.TIME_OF_ANIMATION_BOSS_LEVEL_UP, Vector3.zero);
		base.Battle.PlaySoundEffectWithSoundKey("textbattlestart_se");
	}

	public override void AnimationForSummonFriendExecuted(AnimationForSummonFriendCommand command)
	{
		base.AnimationForSummonFriendExecuted(command);
		CreateAnimation(AnimationTextBattle.SummonFriend, GameDefine.TIME_OF_ANIMATION_SUMMON_FRIEND, Vector3.zero);
		base.Battle.PlaySoundEffectWithSoundKey("textbattlestart_se");
	}

	public override void AnimationForKOExecuted(AnimationForKOCommand command)
	{
		base.AnimationForKOExecuted(command);
	}

	/// <summary>
	/// Shows a timed text animation found by the enum name. Nothing is shown while overclocking or
	/// when no bundle has that key.
	/// </summary>
	protected void CreateAnimation(AnimationTextBattle typeTextBattle, float duration, Vector3 position)
	{
		if (base.Battle.IsOverclocking)
		{
			return;
		}
		ItemResource itemResource = Service<MasterSettingService>.Instance.SettingResource.Bundles.FirstOrDefault((ItemResource x) => x.Key == typeTextBattle.ToString());
		if (itemResource == null)
		{
			return;
		}
		AssetLoaderManager.Instance.LoadPrefab(itemResource.ItemId, delegate(GameObject gameObj)
		{
			if (gameObj != null)
			{
				// The view may be destroyed before the asynchronous load returns. Unity's null
				// comparison detects this, and the loaded object is then destroyed instead of
				// shown.
				if (this == null)
				{
					UnityEngine.Object.DestroyImmediate(gameObj, allowDestroyingAssets: true);
				}
				else
				{
					GameObject gameObject = UnityEngine.Object.Instantiate(gameObj);
					if (Animations != null)
					{
						Utilities.SetParent(gameObject, Animations.transform);
					}
					gameObject.transform.localPosition = Vector3.zero;
					gameObject.transform.localScale = Vector3.one;
					// Each animation removes itself after `duration` seconds, counted on a timer.
					Observable.Timer(TimeSpan.FromSeconds(duration)).Subscribe(delegate
					{
						UnityEngine.Object.Destroy(gameObject);
					});
				}
			}
		});
	}

	public override void ContentLoadingChanged(string arg1)
	{
	}

	/// <summary>
	/// Takes a main effect from the pool, or creates one, and places it by the event's pivot type.
	/// No main effect is created while overclocking or when effects are turned off.
	/// </summary>
	public override void CreateMainEffectBattleExecuted(CreateMainEffectBattleCommand command)
	{
		if (base.Battle.IsOverclocking || base.Battle.OptimizeUIType == OptimizeUIType.OffEffect)
		{
			return;
		}
		base.CreateMainEffectBattleExecuted(command);
		EffectBattle effectBattle = null;
		GameObject gameObject = Singleton<ObjectPoolManager>.Instance.GetObjectInPool(ObjectPoolType.TypeMainEffect);
		if (gameObject != null)
		{
			effectBattle = gameObject.GetComponent<EffectBattle>();
			effectBattle.Reset();
		}
		else
		{
			gameObject = UnityEngine.Object.Instantiate(battleEffectPrefab);
			effectBattle = gameObject.GetComponent<EffectBattle>();
		}
		effectBattle.Type = EffectBattleEnum.MainEffectBattleEnum;
		effectBattle.Init(command.Caster, null, command.SkillBattle, command.EffectId, command.AnimationEvent.EffectPivot, 0L);
		SkillBattle skillBattle = effectBattle.SkillBattle;
		Vector3 position = GameDefine.PointCenterMainEffect;
		// Center and unknown pivots use the fixed centre point. Self uses the caster's x and y.
		// Target uses the point of command.Caster.Targets when the skill's caster has targets, and
		// the caster position otherwise. Every case except the fixed centre point sets z to the
		// main-effect depth.
		switch (command.AnimationEvent.PivotType)
		{
		case SkillPivotType.Center:
			position = GameDefine.PointCenterMainEffect;
			break;
		case SkillPivotType.Self:
			position = new Vector3(command.Caster.PositionModel.x, command.Caster.PositionModel.y, GameDefine.PointZForMainEffect);
			break;
		case SkillPivotType.Target:
			if (skillBattle != null)
			{
				if (skillBattle.Caster.Targets.Count > 0)
				{
					position = base.Battle.GetPointOfTargets(command.Caster.Targets);
					position.z = GameDefine.PointZForMainEffect;
				}
				else
				{
					position = command.Caster.PositionModel;
					position.z = GameDefine.PointZForMainEffect;
				}
			}
			else
			{
				position = new Vector3(command.Caster.PositionModel.x, command.Caster.PositionModel.y, GameDefine.PointZForMainEffect);
			}
			break;
		default:
			position = GameDefine.PointCenterMainEffect;
			break;
		}
		gameObject.transform.SetParent(effecHolder);
		gameObject.transform.position = position;
		gameObject.transform.localEulerAngles = Vector3.zero;
		// Mirrors the effect horizontally according to its Direction.
		gameObject.transform.localScale = new Vector3(effectBattle.Direction, 1f, 1f);
		EffectsBattle.Add(effectBattle);
	}

	/// <summary>
	/// Background effects are marked IsHideFrontground, so ResetEffects fades the front layer back
	/// in when they are cleared.
	/// </summary>
	public override void CreateBackgroundEffectBattleExecuted(CreateBackgroundEffectBattleCommand command)
	{
		if (base.Battle.IsOverclocking || base.Battle.OptimizeUIType == OptimizeUIType.OffEffect)
		{
			return;
		}
		base.CreateBackgroundEffectBattleExecuted(command);
		EffectBattle effectBattle = null;
		GameObject gameObject = Singleton<ObjectPoolManager>.Instance.GetObjectInPool(ObjectPoolType.TypeBGEffect);
		if (gameObject != null)
		{
			effectBattle = gameObject.GetComponent<EffectBattle>();
			effectBattle.Reset();
		}
		else
		{
			gameObject = UnityEngine.Object.Instantiate(battleEffectPrefab);
			effectBattle = gameObject.GetComponent<EffectBattle>();
		}
		effectBattle.IsHideFrontground = true;
		effectBattle.Type = EffectBattleEnum.BackgroundEffectBattleEnum;
		effectBattle.Init(command.Caster, null, command.EffectId, EffectPivotType.Hit, 0L);
		gameObject.transform.SetParent(effecHolder);
		gameObject.transform.position = GameDefine.PointBGEffect;
		gameObject.transform.localEulerAngles = Vector3.zero;
		gameObject.transform.localScale = new Vector3(effectBattle.Direction, 1f, 1f);
		EffectsBattle.Add(effectBattle);
	}

	/// <summary>
	/// Cut-in effects sit at a fixed point with unit scale, so they are never mirrored. They are
	/// given the main camera once added.
	/// </summary>
	public override void CreateCutInEffectBattleExecuted(CreateCutInEffectBattleCommand command)
	{
		if (base.Battle.IsOverclocking || base.Battle.OptimizeUIType == OptimizeUIType.OffEffect)
		{
			return;
		}
		base.CreateCutInEffectBattleExecuted(command);
		EffectBattle effectBattle = null;
		GameObject gameObject = Singleton<ObjectPoolManager>.Instance.GetObjectInPool(ObjectPoolType.TypeCutInEffect);
		if (gameObject != null)
		{
			effectBattle = gameObject.GetComponent<EffectBattle>();
			effectBattle.Reset();
		}
		else
		{
			gameObject = UnityEngine.Object.Instantiate(battleEffectPrefab);
			effectBattle = gameObject.GetComponent<EffectBattle>();
		}
		effectBattle.IsHideFrontground = true;
		effectBattle.Type = EffectBattleEnum.CutInEffectBattleEnum;
		effectBattle.Init(command.Caster, null, command.EffectId, EffectPivotType.Hit, 0L);
		gameObject.transform.SetParent(effecHolder);
		gameObject.transform.position = GameDefine.PointCutInEffect;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localEulerAngles = Vector3.zero;
		EffectsBattle.Add(effectBattle);
		effectBattle.OnCutIn(Camera.GetComponent<Camera>());
	}

	/// <summary>
	/// Placed at the point of the command's targets, or at the caster when there are no targets.
	/// Either way it is pushed forward by the special-impact z bonus.
	/// </summary>
	public override void CreateSpecialImpactEffectBattleExecuted(CreateSpecialImpactEffectBattleCommand command)
	{
		if (base.Battle.IsOverclocking || base.Battle.OptimizeUIType == OptimizeUIType.OffEffect)
		{
			return;
		}
		base.CreateSpecialImpactEffectBattleExecuted(command);
		EffectBattle effectBattle = null;
		GameObject gameObject = Singleton<ObjectPoolManager>.Instance.GetObjectInPool(ObjectPoolType.TypeSpecialImpactEffect);
		if (gameObject != null)
		{
			effectBattle = gameObject.GetComponent<EffectBattle>();
			effectBattle.Reset();
		}
		else
		{
			gameObject = UnityEngine.Object.Instantiate(battleEffectPrefab);
			effectBattle = gameObject.GetComponent<EffectBattle>();
		}
		effectBattle.Type = EffectBattleEnum.SpecialImpactEffectBattleEnum;
		effectBattle.Init(command.Caster, null, command.EffectId, EffectPivotType.Hit, 0L);
		gameObject.transform.SetParent(effecHolder);
		if (command.Targets.Count > 0)
		{
			Vector3 position = base.Battle.GetPointOfTargets(command.Targets);
			position.z += GameDefine.PointBonusZForSpecialImpactEffect;
			gameObject.transform.position = position;
		}
		else
		{
			Vector3 position2 = command.Caster.PositionModel;
			position2.z += GameDefine.PointBonusZForSpecialImpactEffect;
			gameObject.transform.position = position2;
		}
		gameObject.transform.localEulerAngles = Vector3.zero;
		gameObject.transform.localScale = new Vector3(effectBattle.Direction, 1f, 1f);
		EffectsBattle.Add(effectBattle);
	}

	public override void FadeInLayerParalaxExecuted(FadeInLayerParalaxCommand command)
	{
		base.FadeInLayerParalaxExecuted(command);
		ParallaxManager.FrontGroundLayer.LayerParallax.OnFadeIn();
	}

	public override void FadeOutLayerParalaxExecuted(FadeOutLayerParalaxCommand command)
	{
		base.FadeOutLayerParalaxExecuted(command);
		ParallaxManager.FrontGroundLayer.LayerParallax.OnFadeOut();
	}

	/// <summary>
	/// After the skill icon managers are created, each one is told to sort its icons.
	/// </summary>
	public override void CreateListSkillBattleIconManagerExecuted(CreateListSkillBattleIconManagerCommand command)
	{
		base.CreateListSkillBattleIconManagerExecuted(command);
		foreach (SkillBattleIconManagerViewModel listSkillBattleIconManager in base.Battle.ListSkillBattleIconManager)
		{
			listSkillBattleIconManager.Execute(new SortSkillBattleIconManagerCommand());
		}
	}

	/// <summary>
	/// Removes icons whose hero has left the usable list, unless that hero holds the current turn.
	/// Decrementing i after RemoveAt keeps the next icon from being skipped. The remaining icons
	/// have their effect switched off, and the layout step turns it back on for the front icon.
	/// </summary>
	private void CheckRemoveStackHeroIcon(List<HeroBattleViewModel> allHeroes)
	{
		for (int i = 0; i < StackHeroesIcon.Count; i++)
		{
			StackHeroIcon stackHeroIcon = StackHeroesIcon[i];
			if (stackHeroIcon.Hero != base.Battle.CurrentHeroUseTurn && !allHeroes.Contains(stackHeroIcon.Hero))
			{
				stackHeroIcon.Remove();
				StackHeroesIcon.RemoveAt(i--);
			}
			else
			{
				stackHeroIcon.SetEnableEffect(enable: false);
			}
		}
	}

	/// <summary>
	/// Heroes that already have an icon only refresh state, and the current-turn hero is skipped
	/// even for that. New heroes get an icon with their captured portrait and team border, -1 for
	/// team 1 and -2 for team 2. New icons are also added to newStack so the layout can treat them
	/// as new.
	/// </summary>
	private void CheckCreateAndUpdateStackHeroIcon(List<HeroBattleViewModel> allHeroes, List<StackHeroIcon> newStack)
	{
		for (int i = 0; i < allHeroes.Count; i++)
		{
			HeroBattleViewModel hero = allHeroes[i];
			StackHeroIcon stackHeroIcon = StackHeroesIcon.FirstOrDefault((StackHeroIcon x) => x.Hero == hero);
			if (stackHeroIcon != null)
			{
				if (stackHeroIcon.Hero != base.Battle.CurrentHeroUseTurn)
				{
					stackHeroIcon.CheckChangeState();
				}
				continue;
			}
			Sprite value = null;
			IconsCapture.TryGetValue(hero.Hero.HeroIcon, out value);
			GameObject gameObject = UnityEngine.Object.Instantiate(StackHeroIconPrefab, StackHero);
			StackHeroIcon component = gameObject.GetComponent<StackHeroIcon>();
			component.transform.localScale = Vector3.one;
			component.IsTeam1 = hero.IsTeam1;
			if (value != null)
			{
				component.Icon = value;
			}
			component.Hero = hero;
			value = null;
			if (IconsCapture.TryGetValue(component.IsTeam1 ? (-1) : (-2), out value))
			{
				component.SetBorder(value);
			}
			StackHeroesIcon.Add(component);
			newStack.Add(component);
		}
	}

	/// <summary>
	/// Orders the icons that are shown in the turn order. The current-turn hero goes first. Next
	/// come the two heroes about to cast, with the opposite team of the current hero first; the
	/// second is added only if the first was found. Then come heroes that can attack, followed by
	/// the rest in sorted order.
	/// </summary>
	private void CheckChangeIndexOfStackHeroesIcon(ChangeStackHeroesCommand command, List<StackHeroIcon> newStack)
	{
		List<StackHeroIcon> stack = StackHeroesIcon.Where((StackHeroIcon x) => (x.Hero.CanUse && !x.Hero.IsDead) || x.Hero == base.Battle.CurrentHeroUseTurn).ToList();
		// Scale step between positions: 0.4 divided by one less than the icon count. For example,
		// 5 icons give 0.1. With a single icon the step is infinite, but only position 0 is laid
		// out and it uses a fixed scale.
		float num = 0.6f - 0.2f;
		float scaleAverage = num / (stack.Count - 1);
		// Icons outside the shown set go to the lowest sibling indices, so they draw behind the
		// ordered icons.
		List<StackHeroIcon> list = StackHeroesIcon.Where((StackHeroIcon x) => !stack.Contains(x)).ToList();
		for (int i = 0; i < list.Count; i++)
		{
			list[i].transform.SetSiblingIndex(i);
		}
		List<HeroBattleViewModel> list2 = new List<HeroBattleViewModel>();
		list2.AddRange(base.Battle.HeroesCanAttack);
		List<HeroBattleViewModel> list3 = new List<HeroBattleViewModel>();
		list3.AddRange(base.Battle.AllHeroesAreSorted().Where((HeroBattleViewModel x) => !base.Battle.HeroesCanAttack.Contains(x)));
		List<StackHeroIcon> stackActual = new List<StackHeroIcon>();
		Func<bool> updateIndexTeam = null;
		Func<bool> updateIndexOtherTeam = null;
		updateIndexTeam = delegate
		{
			if (command.HeroTeam1WillCastSkill != null && command.HeroTeam1WillCastSkill != base.Battle.CurrentHeroUseTurn)
			{
				StackHeroIcon stackHeroIcon4 = stack.FirstOrDefault((StackHeroIcon x) => x.Hero == command.HeroTeam1WillCastSkill);
				if (stackHeroIcon4 != null)
				{
					stackActual.Add(stackHeroIcon4);
					stack.Remove(stackHeroIcon4);
					return true;
				}
			}
			return false;
		};
		updateIndexOtherTeam = delegate
		{
			if (command.HeroTeam2WillCastSkill != null && command.HeroTeam2WillCastSkill != base.Battle.CurrentHeroUseTurn)
			{
				StackHeroIcon stackHeroIcon3 = stack.FirstOrDefault((StackHeroIcon x) => x.Hero == command.HeroTeam2WillCastSkill);
				if (stackHeroIcon3 != null)
				{
					stackActual.Add(stackHeroIcon3);
					stack.Remove(stackHeroIcon3);
					return true;
				}
			}
			return false;
		};
		// With no current-turn hero, IsTurnTeam1 decides which team's pending caster comes first.
		if (base.Battle.CurrentHeroUseTurn != null)
		{
			StackHeroIcon stackHeroIcon = stack.FirstOrDefault((StackHeroIcon x) => x.Hero == base.Battle.CurrentHeroUseTurn);
			if (stackHeroIcon != null)
			{
				stackActual.Add(stackHeroIcon);
				stack.Remove(stackHeroIcon);
			}
			if (base.Battle.CurrentHeroUseTurn.IsTeam1)
			{
				if (updateIndexOtherTeam())
				{
					updateIndexTeam();
				}
			}
			else if (updateIndexTeam())
			{
				updateIndexOtherTeam();
			}
		}
		else if (base.Battle.IsTurnTeam1)
		{
			if (updateIndexTeam())
			{
				updateIndexOtherTeam();
			}
		}
		else if (updateIndexOtherTeam())
		{
			updateIndexTeam();
		}
		Action<List<HeroBattleViewModel>> action = delegate(List<HeroBattleViewModel> heroesTemp)
		{
			for (int j = 0; j < heroesTemp.Count; j++)
			{
				HeroBattleViewModel hero2 = heroesTemp[j];
				StackHeroIcon stackHeroIcon2 = stack.FirstOrDefault((StackHeroIcon x) => x.Hero == hero2);
				if (stackHeroIcon2 != null)
				{
					stackActual.Add(stackHeroIcon2);
					stack.Remove(stackHeroIcon2);
				}
			}
		};
		// Icons in the shown set that match none of these lists stay out of stackActual, and the
		// layout does not move them.
		action(list2);
		action(list3);
		ChangeIndexOfStackHeroesIcon(stack, newStack, stackActual, scaleAverage);
	}

	/// <summary>
	/// Lays out icons in two passes. The first icon is drawn at scale 1.5 and later ones at 1.4
	/// minus the step times the position; for example, a step of 0.1 at position 3 gives 1.1.
	/// Neighbours of the same team overlap by half a width. Each change of team opens a gap, and
	/// the width left over is shared among those gaps.
	/// </summary>
	private void ChangeIndexOfStackHeroesIcon(List<StackHeroIcon> stack, List<StackHeroIcon> newStack, List<StackHeroIcon> stackActual, float scaleAverage)
	{
		// Found before any sibling index changes, so it is the icon that was in front before this
		// reorder.
		StackHeroIcon heroIconFirst = GetHeroIconFirst();
		int count = StackHeroesIcon.Count;
		int num = 0;
		Vector3 vector = new Vector3(1.5f, 1.5f, 1f);
		Vector3 vector2 = new Vector3(1.4f, 1.4f, 1f);
		Vector3 b = new Vector3(scaleAverage, scaleAverage, 0f);
		Rect rect = StackHero.GetComponent<RectTransform>().rect;
		float num2 = rect.width / 2f;
		float y = (0f - rect.height) / 2f;
		bool flag = false;
		float num3 = 0f;
		List<float> list = new List<float>();
		float num4 = rect.width;
		// First pass, measuring only. It subtracts the first icon's width and half-widths of
		// same-team neighbours from the container width, and records the full width at each team
		// change.
		for (int i = 0; i < stackActual.Count; i++)
		{
			StackHeroIcon stackHeroIcon = stackActual[i];
			Rect rect2 = stackHeroIcon.GetComponent<RectTransform>().rect;
			Vector3 vector3 = Vector3.one;
			if (num == 0)
			{
				vector3 = vector;
				num4 -= rect2.width * vector3.x;
				flag = stackHeroIcon.Hero.IsTeam1;
			}
			else
			{
				vector3 = vector2 - b * num;
				if (flag == stackHeroIcon.Hero.IsTeam1)
				{
					num3 += rect2.width * vector3.x / 2f;
				}
				else
				{
					flag = !flag;
					list.Add(rect2.width * vector3.x);
				}
			}
			num++;
		}
		float num5 = list.Sum();
		num4 -= num3;
		if (num5 > 0f)
		{
			for (int j = 0; j < list.Count; j++)
			{
				// Splits the remaining width among team changes by their widths. For example, 650
				// left over with widths 130 and 120 gives gaps of 338 and 312.
				list[j] = num4 * list[j] / num5;
			}
		}
		// Second pass. x starts at half the container width and moves left for each icon. Gaps are
		// consumed in the same order the first pass recorded them, because the team-change test is
		// identical.
		num = 0;
		flag = false;
		for (int k = 0; k < stackActual.Count; k++)
		{
			StackHeroIcon stackHeroIcon2 = stackActual[k];
			// The first icon gets the highest sibling index, so it draws on top of the others.
			stackHeroIcon2.transform.SetSiblingIndex(count - 1 - num);
			Rect rect3 = stackHeroIcon2.GetComponent<RectTransform>().rect;
			Vector3 vector4 = Vector3.one;
			bool flag2 = false;
			if (num == 0)
			{
				vector4 = vector;
				stackHeroIcon2.SetEnableEffect(enable: true);
				num2 -= rect3.width * vector4.x;
				flag = stackHeroIcon2.Hero.IsTeam1;
			}
			else
			{
				vector4 = vector2 - b * num;
				stackHeroIcon2.SetEnableEffect(enable: false);
				if (flag == stackHeroIcon2.Hero.IsTeam1)
				{
					num2 -= rect3.width * vector4.x / 2f;
				}
				else
				{
					flag = !flag;
					num2 -= list[0];
					list.RemoveAt(0);
				}
				if (stackHeroIcon2 == heroIconFirst)
				{
					flag2 = true;
				}
			}
			Vector3 pos = new Vector3(num2, y, 0f);
			// The icon that was in front before and is no longer first fades to its new place.
			// Every other icon moves directly, and new icons are flagged as such.
			if (flag2)
			{
				stackHeroIcon2.Fade(vector4, pos);
			}
			else
			{
				stackHeroIcon2.SetNewScaleAndPosition(vector4, pos, newStack.Contains(stackHeroIcon2));
			}
			num++;
		}
	}

	/// <summary>
	/// Rebuilds the turn order from usable heroes, excluding one-time summon attackers and support
	/// heroes. Removal, creation and reordering must run in that order, because the reorder reads
	/// the updated StackHeroesIcon and newStack. Nothing is rebuilt while overclocking.
	/// </summary>
	public override void ChangeStackHeroesExecuted(ChangeStackHeroesCommand command)
	{
		base.ChangeStackHeroesExecuted(command);
		if (base.Battle.IsOverclocking)
		{
			return;
		}
		if (StackHero != null)
		{
			List<HeroBattleViewModel> allHeroes = base.Battle.AllHeroes.Where((HeroBattleViewModel x) => x.CanUse && !x.IsHeroSummonAttack1Time() && !x.IsHeroSupport()).ToList();
			CheckRemoveStackHeroIcon(allHeroes);
			List<StackHeroIcon> newStack = new List<StackHeroIcon>();
			CheckCreateAndUpdateStackHeroIcon(allHeroes, newStack);
			CheckChangeIndexOfStackHeroesIcon(command, newStack);
		}
	}

	/// <summary>
	/// Passes the enabled flag on to every skill icon of every manager.
	/// </summary>
	public override void SetEnableForListSkillBattleIconManagerExecuted(SetEnableForListSkillBattleIconManagerCommand command)
	{
		foreach (SkillBattleIconManagerViewModel listSkillBattleIconManager in base.Battle.ListSkillBattleIconManager)
		{
			foreach (SkillBattleIconViewModel skillBattleIcon in listSkillBattleIconManager.SkillBattleIcons)
			{
				skillBattleIcon.Execute(new SetEnableSkillBattleIconCommand
				{
					Argument = command.Argument
				});
			}
		}
	}

	/// <summary>
	/// Creates the leader's summon icon under its parent and keeps both the view model and the
	/// view, which UpdateHeroHelperIconExecuted and BossCutInExecuted use.
	/// </summary>
	public override void CreateHeroLeaderExecuted(CreateHeroLeaderCommand command)
	{
		base.CreateHeroLeaderExecuted(command);
		ViewBase viewBase = InstantiateView(command.Argument, heroSummonIconPrefab, SummonHeroIconParent);
		viewBase.transform.localScale = Vector3.one;
		viewBase.transform.localPosition = Vector3.zero;
		HeroSummonIcon = command.Argument;
		HeroSummonIconView = (HeroSummonIconView)viewBase;
	}

	/// <summary>
	/// Once a friend is summoned, the summon icon area is hidden and its view model reference is
	/// dropped. The view reference is kept.
	/// </summary>
	public override void CreateSummonFriendExecuted(CreateSummonFriendCommand command)
	{
		base.CreateSummonFriendExecuted(command);
		if (command.Summon != null)
		{
			HeroSummonIcon = null;
			SummonHeroIconParent.SetActive(value: false);
		}
	}

	/// <summary>
	/// During a boss cut-in, the UI canvas is hidden (except while reconnecting) and blocked from
	/// input. Skill icons are disabled, and the summon icon and the front stack effect are hidden.
	/// The callback passed to the parallax manager restores all of this and then runs the command's
	/// own callback.
	/// </summary>
	public override void BossCutInExecuted(BossCutInCommand command)
	{
		base.BossCutInExecuted(command);
		_isCutIn = true;
		MasterCutIn cutInData = DataService<long, MasterData>.Instance.Get<MasterCutIn>(command.EnemyOfWave.CutInTemplate);
		CanvasGroup canvasGroup = UICanvas.GetComponent<CanvasGroup>();
		if (canvasGroup != null)
		{
			if (!base.Battle.IsReconnecting)
			{
				canvasGroup.alpha = 0f;
			}
			canvasGroup.interactable = false;
			canvasGroup.blocksRaycasts = false;
		}
		base.Battle.Execute(new SetEnableForListSkillBattleIconManagerCommand
		{
			Argument = false
		});
		if (HeroSummonIcon != null)
		{
			HeroSummonIcon.Visible = false;
		}
		ShowOrHideEffectOfStackHeroIcon(isShow: false);
		Action callback = delegate
		{
			_isCutIn = false;
			if (canvasGroup != null)
			{
				canvasGroup.alpha = 1f;
				canvasGroup.interactable = true;
				canvasGroup.blocksRaycasts = true;
			}
			base.Battle.Execute(new SetEnableForListSkillBattleIconManagerCommand
			{
				Argument = true
			});
			if (HeroSummonIcon != null)
			{
				HeroSummonIcon.Visible = true;
			}
			ShowOrHideEffectOfStackHeroIcon(isShow: true);
			command.Callback();
		};
		ParallaxManager.OnBossCutIn(command.Name, Team2, cutInData, callback);
	}

	public override void ShowOrHideAnimBackgroundExecuted(ShowOrHideAnimBackgroundCommand command)
	{
		base.ShowOrHideAnimBackgroundExecuted(command);
		ParallaxManager.OnPlayAnimBackground(command.Name);
	}

	public override void MoveNextWaveExecuted(MoveNextWaveCommand command)
	{
		base.MoveNextWaveExecuted(command);
	}

	/// <summary>
	/// The overlay is not null-checked here, unlike in QuitExecuted.
	/// </summary>
	public override void SetEnableForOverlayExecuted(SetEnableForOverlayCommand command)
	{
		base.SetEnableForOverlayExecuted(command);
		Overlay.SetActive(command.Argument);
	}

	/// <summary>
	/// Returns the active icon with the highest sibling index, which is the one drawn in front. On
	/// equal indices the earlier icon in the list wins, and the result is null when no icon is
	/// active.
	/// </summary>
	protected StackHeroIcon GetHeroIconFirst()
	{
		List<StackHeroIcon> list = StackHeroesIcon.Where((StackHeroIcon x) => x.gameObject.activeInHierarchy).ToList();
		StackHeroIcon result = null;
		if (list.Count > 0)
		{
			result = list[0];
			for (int i = 1; i < list.Count; i++)
			{
				StackHeroIcon stackHeroIcon = list[i];
				if (stackHeroIcon.transform.GetSiblingIndex() > result.transform.GetSiblingIndex())
				{
					result = stackHeroIcon;
				}
			}
		}
		return result;
	}

	protected void ShowOrHideEffectOfStackHeroIcon(bool isShow)
	{
		StackHeroIcon heroIconFirst = GetHeroIconFirst();
		if (heroIconFirst != null)
		{
			heroIconFirst.SetEnableEffect(isShow);
		}
	}

	/// <summary>
	/// Opens the chat popup with adding friends turned off.
	/// </summary>
	public void OpenChat()
	{
		uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenPopupCommand
		{
			ContentType = typeof(ChatBoxViewModel),
			OnCreatedViewModel = delegate(uFrame.MVVM.ViewModels.ViewModel vm)
			{
				ChatBoxViewModel chatBoxViewModel = (ChatBoxViewModel)vm;
				chatBoxViewModel.CanAddFriend = false;
			}
		});
	}

	/// <summary>
	/// Every second, passes the interval's own subscription to CheckOverTimeOnServer so an override
	/// can dispose it. The base override does nothing.
	/// </summary>
	protected virtual void CheckForEachSecond()
	{
		_disposable = Observable.Interval(TimeSpan.FromMilliseconds(1000.0)).Subscribe(delegate
		{
			CheckOverTimeOnServer(_disposable);
		});
	}

	protected virtual void CheckOverTimeOnServer(IDisposable disposable)
	{
	}

	/// <summary>
	/// Stops the interval and detaches the conversation trigger, which refers back to this view. It
	/// then destroys captured sprites and their atlas immediately; the atlas is destroyed only when
	/// IconsCapture was created.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (_disposable != null)
		{
			_disposable.Dispose();
		}
		if (Singleton<ConversationManager>.Instance.ConversationView != null)
		{
			Singleton<ConversationManager>.Instance.ConversationView.OnFadeInCompleteTrigger = null;
		}
		if (IconsCapture != null)
		{
			foreach (KeyValuePair<long, Sprite> item in IconsCapture)
			{
				UnityEngine.Object.DestroyImmediate(item.Value);
			}
			IconsCapture.Clear();
			UnityEngine.Object.DestroyImmediate(AtlasSkillIcon, allowDestroyingAssets: true);
		}
	}

	public void ExecuteOpenMenu()
	{
		base.Battle.Execute(new OpenMenuCommand());
	}
}
