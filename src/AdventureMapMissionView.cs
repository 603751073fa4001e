/*
 * Drives one mission node on the adventure map from its AdventureMapMission view model. Changes to
 * mission type, status, stars, position and the current-selection flag switch child objects on or
 * off and move the node's RectTransform. Hero and boss animation view models are turned into child
 * views when they arrive, and the hero view is kept so that turn-direction changes can mirror it.
 * On first bind the view asks the model to load mission data. While bound, it listens on the
 * kernel for UnloadHeroAnimationCommand and passes an unload command to both animation view
 * models.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using DG.Tweening;

public class AdventureMapMissionView : AdventureMapMissionViewBase {
    /// <summary>
    /// Stage and flag objects switched by MissionTypeChanged and StatusChanged; ClearStage replaces
    /// both stage variants once the mission is cleared.
    /// </summary>
    public GameObject NormalStage;
    public GameObject BossStage;
    public GameObject ClearStage;
    public GameObject FlagMiddleBoss;
    public GameObject FlagFinalBoss;
    public GameObject EffectSelectMission;
    /// <summary>
    /// Star icons indexed from 0; StarsChanged touches indices 0 to 2, so the list needs at least
    /// three entries.
    /// </summary>
    public List<GameObject> Stars;
    public Text MissionNameText;
    /// <summary>
    /// Prefabs instantiated as child views when the hero or boss animation view model arrives.
    /// </summary>
    public GameObject HeroMissionAnimation;
    public GameObject BossMissionAnimation;

    /// <summary>
    /// Cached RectTransform used to place the node; PositionChanged may also fill it lazily.
    /// </summary>
    private RectTransform _rectTrans;
    /// <summary>
    /// Most recently created hero animation view; it stays null until HeroAnimationChanged gets a
    /// non-null model, and until then HeroTurnDirectionChanged does nothing.
    /// </summary>
    private ViewBase heroAnimation;

    /// <summary>
    /// IsInited lives on the view model, so a rebound view skips loading; PositionChanged fetches
    /// _rectTrans itself when it is still null.
    /// </summary>
    public override void AfterBind() {
        base.AfterBind();

        if (!AdventureMapMission.IsInited) {
            _rectTrans = GetComponent<RectTransform>();
            AdventureMapMission.ExecuteLoadMissionData();
            AdventureMapMission.IsInited = true;
        }
        // The subscription is added as a binding, so it is disposed when this view is unbound.
        this.AddBinding(uFrameKernel.Instance.OnEvent<UnloadHeroAnimationCommand>()
              .Subscribe(UnloadHeroAnimationCommandHandler));
    }



    /// <summary>
    /// Runs on every UnloadHeroAnimationCommand published through the kernel while this view is
    /// bound; each animation view model that exists gets its unload command, and a missing one is
    /// skipped.
    /// </summary>
    public void UnloadHeroAnimationCommandHandler(UnloadHeroAnimationCommand command)
    {
        if (AdventureMapMission.HeroAnimation != null)
        {
            AdventureMapMission.HeroAnimation.ExecuteOnUnloadAnimation();
        }
        if (AdventureMapMission.BossAnimation != null)
        {
            AdventureMapMission.BossAnimation.ExecuteOnUnloadAnimation();
        }
    }

    /// <summary>
    /// For the three known types, exactly one of NormalStage and BossStage stays active, together
    /// with the matching boss flag; any other value leaves the objects as they were.
    /// </summary>
    public override void MissionTypeChanged(AdventureMapMissionBossType arg1) {
        switch (arg1) {
            case AdventureMapMissionBossType.Normal:
                ViewBase.SetActive(FlagMiddleBoss, false);
                ViewBase.SetActive(FlagFinalBoss, false);
                ViewBase.SetActive(BossStage, false);
                ViewBase.SetActive(NormalStage, true);
                break;
            case AdventureMapMissionBossType.MiddleBoss:
                ViewBase.SetActive(FlagMiddleBoss, true);
                ViewBase.SetActive(FlagFinalBoss, false);
                ViewBase.SetActive(BossStage, true);
                ViewBase.SetActive(NormalStage, false);
                break;
            case AdventureMapMissionBossType.FinalBoss:
                ViewBase.SetActive(FlagMiddleBoss, false);
                ViewBase.SetActive(FlagFinalBoss, true);
                ViewBase.SetActive(BossStage, true);
                ViewBase.SetActive(NormalStage, false);
                break;
        }
    }

    public override void IsEquipTypeChanged(bool arg1) {
    }

    public override void BadgeRewardChanged(long arg1) {
    }

    /// <summary>
    /// Scans the enemies of the mission's final master wave and copies the id and rarity of the
    /// boss entry into a new HeroEnemy; with several bosses the last one in the list wins, and with
    /// none the fields keep their defaults.
    /// </summary>
    public void LoadBossSkeleton() {
        var lastWave = Service<UserChapterService>.Instance.GetFinalMasterWaveOfMission(AdventureMapMission.MissionId);
        var enemy = new HeroEnemy();
        foreach (var waveEnemy in lastWave.Enemies) {
            if (waveEnemy.IsBoss) {
                enemy.MasterId = waveEnemy.EnemyId;
                enemy.Rarity = waveEnemy.Rarity;
            }
        }
    }

    /// <summary>
    /// Values 1 to 3 only switch stars on: 2, for example, activates indices 0 and 1 and leaves
    /// index 2 untouched. Any other value, including 0, hides all three.
    /// </summary>
    public override void StarsChanged(int arg1) {
        switch (arg1)
        {
            case 1:
                Stars[0].SetActive(true);
                break;
             case 2:
                Stars[0].SetActive(true);
                Stars[1].SetActive(true);
                break;
            case 3:
                Stars[0].SetActive(true);
                Stars[1].SetActive(true);
                Stars[2].SetActive(true);
                break;
            default:
                Stars[0].SetActive(false);
                Stars[1].SetActive(false);
                Stars[2].SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Clear hides every stage and flag, shows ClearStage and labels it with MissionNo. NonClear
    /// hides ClearStage and hands the stage choice back to IsBossTypeChanged with the model's
    /// current IsBossType. Other statuses change nothing.
    /// </summary>
    public override void StatusChanged(MissionStatus arg1) {
        switch (arg1) {
            case MissionStatus.Clear:
                ViewBase.SetActive(BossStage, false);
                ViewBase.SetActive(FlagMiddleBoss, false);
                ViewBase.SetActive(FlagFinalBoss, false);
                ViewBase.SetActive(NormalStage, false);
                ViewBase.SetActive(ClearStage, true);
                MissionNameText.text = AdventureMapMission.MissionNo;
                break;
            case MissionStatus.NonClear:
                ViewBase.SetActive(ClearStage, false);
                IsBossTypeChanged(AdventureMapMission.IsBossType);
                break;
        }
    }

    public override void PositionChanged(Vector3 arg1) {
        if (_rectTrans == null) {
            _rectTrans = GetComponent<RectTransform>();
        }
        // Without a RectTransform on this object there is nothing to place.
        if (_rectTrans == null) {
            return;
        }
        // Reads Position from the view model rather than arg1 and drops z, so a Position of (120,
        // -40, 5) gives anchoredPosition (120, -40).
        _rectTrans.anchoredPosition = new Vector2(AdventureMapMission.Position.x, AdventureMapMission.Position.y);
    }

    public override void HeroTurnDirectionChanged(HeroTurnDirection arg1) {
        if (heroAnimation == null) {
            return;
        }
        Vector3 scale = Vector3.one;
        // Switches on the model's HeroTurnDirection, not arg1. The 1.7 size matches the scale set
        // in HeroAnimationChanged, and a negative x mirrors the hero horizontally.
        switch (AdventureMapMission.HeroTurnDirection) {
            case HeroTurnDirection.LeftToRight:
                scale = new Vector3(1.7f, 1.7f, 1.7f);
                break;
            case HeroTurnDirection.RightToLeft:
                scale = new Vector3(-1.7f, 1.7f, 1.7f);
                break;
            default:
                // Any direction other than the two handled throws here, before the scale is
                // applied.
                throw new ArgumentOutOfRangeException();
        }
        heroAnimation.transform.localScale = scale;
    }

    public override void HeroAnimationChanged(HeroAnimationViewModel arg1) {
        base.HeroAnimationChanged(arg1);
        if (arg1 == null) {
            return;
        }
        // Each non-null model creates a new child view, and heroAnimation then points at the
        // newest one.
        heroAnimation = InstantiateView(HeroMissionAnimation, arg1);
        heroAnimation.transform.SetParent(gameObject.transform);
        heroAnimation.transform.localPosition = Vector3.zero;
        // Starts in the left-to-right orientation at 1.7; a later HeroTurnDirectionChanged may
        // flip x.
        heroAnimation.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
    }

    public override void BossAnimationChanged(HeroAnimationViewModel arg1) {
        base.BossAnimationChanged(arg1);
        if (arg1 == null) {
            return;
        }
        var bossAnim = InstantiateView(BossMissionAnimation, arg1);
        bossAnim.transform.SetParent(gameObject.transform);
        bossAnim.transform.localPosition = Vector3.zero;
        // Multiplies the prefab's own scale by 1.5 and negates x, so a prefab scale of (1, 1, 1)
        // becomes (-1.5, 1.5, 1.5), mirrored against the prefab. The view is not stored, and
        // unloading goes through the model's BossAnimation.
        bossAnim.transform.localScale = new Vector3(-bossAnim.transform.localScale.x * 1.5f, bossAnim.transform.localScale.y * 1.5f,
            bossAnim.transform.localScale.z * 1.5f);
    }

    public override void IsCurrentPositionChanged(bool arg1) {
        // Only an open mission that becomes current is recorded as the selected chapter and
        // mission in UserChapterService and shows the selection effect; every other combination
        // hides the effect.
        if (AdventureMapMission.IsOpen) {
            if (arg1) {
                Service<UserChapterService>.Instance.ChapterId = AdventureMapMission.ChapterId;
                Service<UserChapterService>.Instance.MissionId = AdventureMapMission.MissionId;
                EffectSelectMission.SetActive(true);
            }
            else {
                EffectSelectMission.SetActive(false);
            }
        }
        else {
            EffectSelectMission.SetActive(false);
        }
    }

    public override void IsOpenChanged(bool arg1) {
    }

    public void OnLoadIcon(Image img, long id) {
        // The sprite arrives through this callback, so img changes only when the loader invokes
        // it, not when LoadSprite is called.
        Action<Sprite> success = delegate(Sprite sprite) {
            ViewBase.SetImage(img, sprite);
        };
        AssetLoaderManager.Instance.LoadSprite(id, success, false);
    }
}
