using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Makes sure the master resources a screen or battle needs are on the device before it uses them:
/// the resources (and their direct dependencies) are checked batch by batch, the missing files are
/// downloaded through the DownloadManager, and the callback runs once the last batch is there. A
/// stopped verify never calls back.
/// </summary>
public class VerifyResourceManager : Singleton<VerifyResourceManager>
{
    /// <summary>
    /// Verifies the prefabs, skeletons and other resources given; the returned handle can be stopped.
    /// </summary>
    public VerifyResource Verify(List<long> prefabs, List<long> skeletons, List<long> resources, Action<VerifyResource> onComplete)
    {
        var verify = new VerifyResource();
        verify.ResourcesPrefab.AddRange(prefabs);
        verify.ResourcesSkeleton.AddRange(skeletons);
        verify.ResourcesIdNeedToVerify.AddRange(resources);
        verify.OnComplete = onComplete;
        AddResources(verify, prefabs, AssetType.Prefab, verify.NumberForEachResourceNormal);
        AddResources(verify, skeletons, AssetType.Skeleton, verify.NumberForEachResourceHeavy);
        AddResources(verify, resources, AssetType.Sound, verify.NumberForEachResourceLow);
        Run(verify);
        return verify;
    }

    /// <summary>
    /// The adventure map's backgrounds and chapter prefabs, numberForEach of them a batch.
    /// </summary>
    public VerifyResource VerifyResourcesForAdventure(List<long> sprites, List<long> prefabs, Action onComplete, int numberForEach)
    {
        var verify = new VerifyResource();
        verify.ResourcesPrefab.AddRange(prefabs);
        verify.OnComplete = v => ActionUtil.Execute(onComplete);
        AddResources(verify, sprites, AssetType.Sprite, numberForEach);
        AddResources(verify, prefabs, AssetType.Prefab, numberForEach);
        Run(verify);
        return verify;
    }

    /// <summary>
    /// The prefab of one chapter position on the adventure map.
    /// </summary>
    public VerifyResource VerifyResourceForPosition(long prefabId, Action onComplete)
    {
        return VerifyResourcesForAdventure(new List<long>(), new List<long> { prefabId }, onComplete, 1);
    }

    /// <summary>
    /// Every resource the tutorial stage's battle shows: the common battle sounds, effects and
    /// skeletons given, and for each hero of the player's team and of the enemy waves its icon,
    /// spines, animation effects and sounds, skill icons, state effects and voices. Distinct, ids
    /// above zero.
    /// </summary>
    public List<long> GetAllResourceOfHeroesInTutorial(MasterTutorialStage tutorialStage, List<long> sounds, List<long> effects, List<long> skeletons)
    {
        var result = new List<long>();
        result.AddRange(sounds);
        result.AddRange(effects);
        result.AddRange(skeletons);
        if (tutorialStage == null)
        {
            return result.Distinct().Where(x => x > 0).ToList();
        }

        if (tutorialStage.Heroes != null)
        {
            foreach (var slot in tutorialStage.Heroes)
            {
                var hero = DataService<long, MasterData>.Instance.Get<MasterHero>(slot.HeroId);
                AddResourcesOfHero(result, hero, slot.Rarity);
            }
        }

        if (tutorialStage.Waves != null)
        {
            foreach (var waveId in tutorialStage.Waves)
            {
                var wave = DataService<long, MasterData>.Instance.Get<MasterWave>(waveId);
                if (wave == null || wave.Enemies == null)
                {
                    continue;
                }
                result.Add(wave.BackgroundMusic);
                foreach (var enemyOfWave in wave.Enemies)
                {
                    var enemy = DataService<long, MasterData>.Instance.Get<MasterEnemy>(enemyOfWave.EnemyId);
                    AddResourcesOfHero(result, enemy, enemyOfWave.Rarity);
                }
            }
        }

        return result.Distinct().Where(x => x > 0).ToList();
    }

    private static void AddResourcesOfHero(List<long> result, MasterHeroBase hero, RarityType rarity)
    {
        if (hero == null)
        {
            return;
        }
        result.Add(hero.MasterHeroIcon);

        var voice = hero.HeroVoice;
        if (voice != null)
        {
            result.AddRange(new[]
            {
                voice.VoiceAtk1, voice.VoiceAtk2, voice.VoiceCrit, voice.VoiceSkill1, voice.VoiceSkill2,
                voice.VoiceSkill3, voice.VoiceSkill4, voice.VoiceSkill5, voice.VoiceCheer, voice.VoiceDamaged,
                voice.VoiceDeath, voice.VoiceSelectDeck
            });
        }

        var stat = hero.GetAttrs(rarity);
        if (stat == null)
        {
            return;
        }

        if (stat.Skins != null)
        {
            foreach (var skinId in stat.Skins)
            {
                var skin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(skinId);
                if (skin != null)
                {
                    result.Add(skin.HeroIcon);
                }
            }
        }

        var animator = stat.MasterAnimator;
        if (animator != null)
        {
            result.Add(animator.HeroSpine);
            if (animator.AdditionalSpines != null)
            {
                result.AddRange(animator.AdditionalSpines);
            }
            if (animator.Animations != null)
            {
                foreach (var animation in animator.MasterAnimations)
                {
                    if (animation == null || animation.AllEvents == null)
                    {
                        continue;
                    }
                    foreach (var animationEvent in animation.AllEvents)
                    {
                        result.Add(animationEvent.EffectId);
                        result.Add(animationEvent.ProjectileEffectId);
                        result.Add(animationEvent.SoundId);
                        result.Add(animationEvent.SoundCreateProjectileId);
                    }
                }
            }
        }

        foreach (var skill in stat.ListSkill)
        {
            result.Add(skill.IconId);
            var skillActive = skill as MasterSkillActive;
            if (skillActive == null)
            {
                continue;
            }
            var components = new List<MasterSkillComponent> { skillActive.SkillComponent };
            if (skillActive.SubSkillsComponent != null)
            {
                components.AddRange(skillActive.SubSkillsComponent);
            }
            foreach (var component in components.Where(x => x != null))
            {
                var actions = new List<MasterSkillActionItem>();
                if (component.ActionsTrue != null) actions.AddRange(component.ActionsTrue);
                if (component.ActionsFalse != null) actions.AddRange(component.ActionsFalse);
                foreach (var action in actions)
                {
                    var skillAction = action.SkillAction;
                    if (skillAction == null || skillAction.ListStateEffect == null)
                    {
                        continue;
                    }
                    result.Add(skillAction.EffectRebornId);
                    foreach (var stateEffect in skillAction.ListStateEffect.Where(x => x != null))
                    {
                        result.Add(stateEffect.EffectId);
                        result.Add(stateEffect.SubEffectId);
                        result.Add(stateEffect.DestroyEffectId);
                    }
                }
            }
        }
    }

    private static void AddResources(VerifyResource verify, List<long> ids, AssetType assetType, int numberForEach)
    {
        foreach (var id in ids.Distinct().Where(x => x > 0))
        {
            verify.ResourcesNeedToVerify.Add(new ResourceNeedVerify
            {
                Id = id,
                AssetType = assetType,
                NumberForEachToVerify = numberForEach
            });
        }
    }

    /// <summary>
    /// Orders the resources into batches (light first), then checks them one batch after another.
    /// </summary>
    private void Run(VerifyResource verify)
    {
        verify.UpdateFinal();
        verify.TotalCount = verify.ResourcesNeedToVerify.Count;
        verify.TotalNumber = 0;
        for (int i = 0; i < verify.ResourcesNeedToVerify.Count; i += Math.Max(1, verify.ResourcesNeedToVerify[i].NumberForEachToVerify))
        {
            verify.TotalNumber++;
        }
        VerifyBatch(verify, 0, 0);
    }

    /// <summary>
    /// The batch starting at index: its resources and their direct dependencies that are not on
    /// the device are downloaded, then the next batch follows.
    /// </summary>
    private void VerifyBatch(VerifyResource verify, int index, int number)
    {
        if (verify.IsStop)
        {
            return;
        }
        if (index >= verify.ResourcesNeedToVerify.Count)
        {
            if (verify.OnComplete != null)
            {
                verify.OnComplete(verify);
            }
            return;
        }

        int count = Math.Max(1, verify.ResourcesNeedToVerify[index].NumberForEachToVerify);
        var batch = verify.ResourcesNeedToVerify.Skip(index).Take(count).ToList();
        var ids = new List<long>();
        foreach (var item in batch)
        {
            ids.Add(item.Id);
            var resource = DataService<long, MasterData>.Instance.Get<MasterResource>(item.Id);
            if (resource != null && resource.DependencyList != null)
            {
                ids.AddRange(resource.DependencyList.Select(x => x.Id));
            }
        }

        Service<MasterResourceService>.Instance.GetDownloadQueue(ids.Distinct().ToList(), queue =>
        {
            var zip = new ZipCallBack(() =>
            {
                if (verify.IsStop)
                {
                    return;
                }
                if (verify.OnCompleteForEach != null)
                {
                    verify.OnCompleteForEach(number + 1, verify.TotalNumber);
                }
                VerifyBatch(verify, index + batch.Count, number + 1);
            });
            while (queue.Count > 0)
            {
                DownloadManager.Instance.Download(queue.Dequeue(), zip.CreateAction());
            }
            zip.Subscribe();
        });
    }
}
