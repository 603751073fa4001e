/*
 * Runs the gacha reveal sequence for heroes or equipment. Initialization creates the gacha hero
 * view model and counts it as one pending component; its load-done event then fires the load-done
 * command. CreateHero and CreateEquip build the single-reveal view model, and the multi variants
 * build a grid view model over several frames, plus a hidden single-reveal one. LoadMultiAnimation
 * fills the grid from Heroes or Equips and, one second after loading, executes ShowGachaNew. Each
 * ShowGachaNew reveals item CurrentGacha and advances it until TotalGacha is reached, then shows
 * the grid. With SkipEffect set, each reveal schedules the next one itself.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using UnityEngine;

using System.Collections;
using System.Threading;
using UniRx;
    
public class GachaAnimationController : GachaAnimationControllerBase
{
    public override void InitializeGachaAnimation(GachaAnimationViewModel viewModel)
    {
        base.InitializeGachaAnimation(viewModel);
        // Both lists start empty; the results must be placed in them before LoadMultiAnimation
        // runs, because the loaders iterate over them by index.
        viewModel.Heroes = new List<UserHero>();
        viewModel.Equips = new List<UserEquip>();
        // The empty error handler means a failure inside the coroutine is swallowed and
        // LoadGacheDone is never executed.
        Observable.FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe(i => { }, (_ => { }));
    }

    public override void CreateHero(GachaAnimationViewModel viewModel)
    {
        base.CreateHero(viewModel);
        // The single-reveal view model is created at most once and is reused across calls,
        // including when CreateMultiHero has already made it.
        if(viewModel.GachaNewHero != null) return;

        var heroAnim = this.CreateViewModel<GachaNewHeroAnimViewModel>();
        viewModel.GachaNewHero = heroAnim;

        // Each finished single reveal goes through OnShowNewHeroDone, which restores TapButton and
        // may schedule the next reveal.
        heroAnim.ShowNewHeroDone.Subscribe((command) => {
            this.OnShowNewHeroDone(viewModel);
        });
    }

    public override void CreateMultiHero(GachaAnimationViewModel viewModel) {
        if(viewModel.GachaNewMultiHero != null) return;

        Observable.FromCoroutine(() => CreateMultiHeroComponents(viewModel))
            .Subscribe(i => { }, (_ => { }));
    }

    private IEnumerator CreateMultiHeroComponents(GachaAnimationViewModel viewModel) {
        var gachaNewMultiHero = this.CreateViewModel<GachaNewMultiHeroAnimViewModel>();
        viewModel.GachaNewMultiHero = gachaNewMultiHero;

        // Waiting a frame spreads view model creation over separate frames.
        yield return null;
        
        // Multi mode still shows each hero in the single-reveal view first, so it is created here
        // if CreateHero has not run, and kept hidden until a reveal.
        if (viewModel.GachaNewHero == null) {
            var heroAnim = this.CreateViewModel<GachaNewHeroAnimViewModel>();
            viewModel.GachaNewHero = heroAnim;
            viewModel.GachaNewHero.Visible = false;
            heroAnim.ShowNewHeroDone.Subscribe((command) => {
                this.OnShowNewHeroDone(viewModel);
            });
        }

        yield return null;
    }

    public override void CreateEquip(GachaAnimationViewModel viewModel)
    {
        base.CreateEquip(viewModel);
        if(viewModel.GachaNewEquip != null) return;

        var equipAnim = this.CreateViewModel<GachaNewEquipAnimViewModel>();
        viewModel.GachaNewEquip = equipAnim;

        equipAnim.ShowNewEquipDone.Subscribe(command =>
        {
            this.OnShowNewEquipDone(viewModel);
        });
    }

    public override void CreateMultiEquip(GachaAnimationViewModel viewModel) {
        if(viewModel.GachaNewMultiEquip != null) return;

        Observable.FromCoroutine(() => CreateMultiEquipComponents(viewModel))
            .Subscribe(i => { }, _ => { });
    }

    private IEnumerator CreateMultiEquipComponents(GachaAnimationViewModel viewModel) {
        var gachaNewMultiEquip = this.CreateViewModel<GachaNewMultiEquipAnimViewModel>();
        viewModel.GachaNewMultiEquip = gachaNewMultiEquip;

        yield return null;
        
        // Equipment counterpart of the hero check: the single-reveal view is created hidden so
        // that multi mode can show each item before the grid.
        if (viewModel.GachaNewEquip == null) {
            var equipAnim = this.CreateViewModel<GachaNewEquipAnimViewModel>();
            viewModel.GachaNewEquip = equipAnim;
            viewModel.GachaNewEquip.Visible = false;
            equipAnim.ShowNewEquipDone.Subscribe((command) => {
                this.OnShowNewEquipDone(viewModel);
            });
        }

        yield return null;
    }

    private IEnumerator LoadComponents(GachaAnimationViewModel viewModel) {
        // One pending component, the gacha hero; its load-done event decrements this to 0, and
        // that fires LoadGacheDone.
        viewModel.LoadingComponents = 1;
        var gachaHero = this.CreateViewModel<GachaHeroAnimViewModel>();
        viewModel.GachaHero = gachaHero;
        gachaHero.LoadGachaHeroDone.Subscribe(command => {
            this.LoadComponentsComplete(viewModel);
        });

        yield return null;
    }

    private void LoadComponentsComplete(GachaAnimationViewModel viewModel) {
        // Once the counter has reached zero, further load-done events do nothing, so LoadGacheDone
        // is not executed twice.
        if (viewModel.LoadingComponents < 1) return;
        viewModel.LoadingComponents -= 1;
        if(viewModel.LoadingComponents < 1) viewModel.ExecuteLoadGacheDone();
    }

    public override void LoadMultiAnimation(GachaAnimationViewModel viewModel) {
        base.LoadMultiAnimation(viewModel);
        if (viewModel.GachaType == GachaResultType.Hero) {
            LoadMultiHeroAnimation(viewModel);
        }
        else
        if (viewModel.GachaType == GachaResultType.Equip) {
            LoadMultiEquip(viewModel);
        }
    }

    private void LoadMultiEquip(GachaAnimationViewModel viewModel) {
        Observable.FromCoroutine(() => LoadMultiEquipAsync(viewModel))
            .Subscribe(i => { }, _ => { });
    }

    private IEnumerator LoadMultiEquipAsync(GachaAnimationViewModel viewModel) {
        var gachaMulti = viewModel.GachaNewMultiEquip;

        // Equip i goes into grid slot i, so the grid must already hold at least Equips.Count
        // slots. Each slot is filled with ExecuteShowEquip(false) here, and ShowEffectEquip later
        // calls it with true.
        for (int i = 0; i < viewModel.Equips.Count; i++) {
            var equip = viewModel.Equips[i];
            gachaMulti.Equips[i].UserEquip = equip;
            gachaMulti.Equips[i].ExecuteShowEquip(false);
            yield return null;
        }

        // Equipment needs no load events, so completion is reported right after the loop, unlike
        // heroes, which wait for a per-hero counter.
        this.OnEquipLoadComplete(viewModel);

        yield return null;
    }

    private void OnEquipLoadComplete(GachaAnimationViewModel viewModel) {
        viewModel.GachaNewMultiEquip.Visible = true;
        viewModel.ExecuteLoadMultiEquipDone();

        // The first reveal starts one second after the grid is loaded.
        Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
        {
            viewModel.ExecuteShowGachaNew();
        });
    }

    private void LoadMultiHeroAnimation(GachaAnimationViewModel viewModel) {
        // The flag makes sure each grid cell's load event is subscribed only once, even when
        // LoadMultiAnimation runs again for a repeated gacha.
        if (!viewModel.HeroAnimationSubscribed) {
            viewModel.HeroAnimationSubscribed = true;
            var gachaMulti = viewModel.GachaNewMultiHero;
            foreach (HeroAnimationViewModel heroAnimation in gachaMulti.HeroeAnimations) {
                heroAnimation.OnLoadComplete.Subscribe(x => {
                    OnHeroAnimationLoadComplete(viewModel);
                });
            }
        }
        Observable.FromCoroutine(() => LoadMultiHeroAsync(viewModel))
            .Subscribe(i => { }, _ => { });
    }

    private IEnumerator LoadMultiHeroAsync(GachaAnimationViewModel viewModel) {
        // One count per hero. For example, with 10 heroes where one entry is null, the null entry
        // decrements the counter right away and the other 9 decrement it from OnLoadComplete; the
        // tenth decrement reaches 0 and finishes the load.
        viewModel.LoadingMulti = viewModel.Heroes.Count;
        var gachaMulti = viewModel.GachaNewMultiHero;

        for (int i = 0; i < viewModel.Heroes.Count; i++) {
            var hero = viewModel.Heroes[i];
            // A null entry counts as loaded so that the counter can still reach zero.
            if (hero == null) {
                OnHeroAnimationLoadComplete(viewModel);
                continue;
            }

            gachaMulti.HeroeAnimations[i].ExecuteOnLoadAnimation(hero);
            gachaMulti.HeroeAnimations[i].Hero = hero;
            gachaMulti.HeroeAnimations[i].ExecuteOnInitHeroIcon();
            // Three frames pass between hero loads, which spreads the animation loading work over
            // time.
            yield return null;
            yield return null;
            yield return null;

        }

        yield return null;
    }

    private void OnHeroAnimationLoadComplete(GachaAnimationViewModel viewModel) {
        // Pre-decrement, then test: reaching 0 shows the grid, reports the load as done and
        // schedules the first reveal after one second. Any later event with the counter already at
        // or below zero passes this test again.
        if (--viewModel.LoadingMulti < 1) {
            viewModel.GachaNewMultiHero.Visible = true;
            viewModel.ExecuteLoadMultiHeroDone();
            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => {
                viewModel.ExecuteShowGachaNew();
            });
        }
    }

    /// <summary>
    /// After 0.5 s this plays the effect on the grid cell, and 0.1 s after that it tints the cell
    /// with opaque white.
    /// </summary>
    private static void ShowEffect(GachaAnimationViewModel viewModel, HeroAnimationViewModel heroAnimation) {
        Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(effect => {
            // Load Animation Effect
            heroAnimation.ExecuteOnEffect();
            heroAnimation.ExecuteOnShowEffectSpecial();
            if (viewModel.SkipEffect) { //Play sound open hero on SkipEffect
                AudioManager.Instance.PlaySoundEffectByKey("gacha_11ren_characteropen_se", null);
            }
            
            Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(color =>
            {
                heroAnimation.ExecuteOnTintColor(new Color(1f, 1f, 1f, 1f));
            }); 
        });
    }

    /// <summary>
    /// Equipment counterpart of ShowEffect: after 0.5 s it plays the cell effect, then after a
    /// further 0.1 s it shows the equip with ExecuteShowEquip(true).
    /// </summary>
    private void ShowEffectEquip(GachaAnimationViewModel viewModel, EquipViewModel equip) {
        Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(effect => {
            // Load Animation Effect
            equip.ExecuteOnEffect();
            if (viewModel.SkipEffect) {
                AudioManager.Instance.PlaySoundEffectByKey("gacha_11ren_characteropen_se", null);
            }

            Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(color =>
            {
                equip.ExecuteShowEquip(true);
            });
        });
    }

    public override void ShowGachaNew(GachaAnimationViewModel viewModel) {
        base.ShowGachaNew(viewModel);
        // A repeated multi gacha consumes the ReDoGacha flag and skips this one ShowGachaNew call
        // without revealing anything.
        if (viewModel.ReDoGacha && viewModel.GachaHero.IsMulti) {
            viewModel.ReDoGacha = false;
            return;
        }
        // CurrentGacha is the index of the next item to reveal. For example, with TotalGacha 10
        // and CurrentGacha 10, every item has been shown, so the sequence ends.
        if (viewModel.CurrentGacha < viewModel.TotalGacha) {
            if (viewModel.GachaType == GachaResultType.Hero) {
                ShowGachaHeroNew(viewModel);
            }
            else
            if (viewModel.GachaType == GachaResultType.Equip) {
                ShowGachaEquipNew(viewModel);
            }
        }
        else {
            viewModel.ExecuteShowGachaNewDone();
        }
    }

    public override void ShowGachaNewDone(GachaAnimationViewModel viewModel) {
        base.ShowGachaNewDone(viewModel);
        if (viewModel.GachaType == GachaResultType.Hero) {
            // At the end of the sequence the grid is shown again with all results.
            viewModel.GachaNewMultiHero.Visible = true;
        }
        else
        if (viewModel.GachaType == GachaResultType.Equip) {
            viewModel.GachaNewMultiEquip.Visible = true;
        }

    }

    private void ShowGachaEquipNew(GachaAnimationViewModel viewModel) {
        if (viewModel.CurrentGacha < viewModel.TotalGacha) {
            var equips = viewModel.Equips;

            // A TotalGacha above 1 means the grid path; a single result goes straight to the
            // single-reveal view.
            if (viewModel.TotalGacha > 1) {
                EquipViewModel equipAnimationMulti = viewModel.GachaNewMultiEquip.Equips[viewModel.CurrentGacha];

                // Skipping shows no single reveal; the done handler plays the cell effect and
                // schedules the next reveal.
                if (viewModel.SkipEffect) {
                    this.OnShowNewEquipDone(viewModel);
                }
                else {
                    // The grid is hidden while the single reveal shows, and TapButton stays false
                    // until that reveal's done event sets it back to true.
                    viewModel.GachaNewMultiEquip.Visible = false;
                    viewModel.TapButton = false;
                    viewModel.GachaNewEquip.Equip = equips[viewModel.CurrentGacha];

                    ShowEffectEquip(viewModel, equipAnimationMulti);

                    viewModel.GachaNewEquip.Visible = true;
                }
            }
            else {
                viewModel.TapButton = true;
                viewModel.GachaNewEquip.Equip = equips[viewModel.CurrentGacha];
                viewModel.GachaNewEquip.Visible = true;
            }
            // The increment comes last. On the skip path the done handler has already run, so it
            // read the index of the item just shown.
            viewModel.CurrentGacha++;
        }
    }

    private void ShowGachaHeroNew(GachaAnimationViewModel viewModel) {
        if (viewModel.CurrentGacha < viewModel.TotalGacha) {
            var hero = viewModel.Heroes[viewModel.CurrentGacha];
            if (viewModel.TotalGacha > 1) {
                HeroAnimationViewModel heroAnimationMulti = viewModel.GachaNewMultiHero.HeroeAnimations[viewModel.CurrentGacha];
                // IsRarityHight is set only for rarity above 4; for example, rarity 5 gives true
                // and rarity 4 gives false.
                heroAnimationMulti.IsSpecial = hero.MasterHero.IsSpecial;
                heroAnimationMulti.IsRarityHight = Extensions.ToInt(hero.Rarity) > 4;

                if (viewModel.SkipEffect) {
                    this.OnShowNewHeroDone(viewModel);
                }
                else {
                    viewModel.GachaNewMultiHero.Visible = false;
                    viewModel.TapButton = false;
                    // LoadingHeroNum is incremented once per single reveal in grid mode.
                    viewModel.GachaNewMultiHero.LoadingHeroNum++;

                    viewModel.GachaNewHero.Name = hero.MasterHero.Name;
                    viewModel.GachaNewHero.UserHeroReward = hero;
                    viewModel.GachaNewHero.IsNew = true;
                    viewModel.GachaNewHero.Rarity = hero.Rarity;
                    viewModel.GachaNewHero.Title = Localize.Get("GachaNewHeroAnim_Title");
                    viewModel.GachaNewHero.IdChar2D = hero.MasterHero.ImageArt;
                    viewModel.GachaNewHero.Description = hero.HeroBaseAttr.NickName;
                    viewModel.GachaNewHero.HeroAnimation.ExecuteOnLoadAnimation(hero);
                    ShowEffect(viewModel, heroAnimationMulti);
                    viewModel.GachaNewHero.Visible = true;
                }
            }
            else {
                viewModel.TapButton = true;
                viewModel.GachaNewHero.Name = hero.MasterHero.Name;
                viewModel.GachaNewHero.UserHeroReward = hero;
                viewModel.GachaNewHero.IsNew = true;
                viewModel.GachaNewHero.Rarity = hero.Rarity;
                viewModel.GachaNewHero.Title = Localize.Get("GachaNewHeroAnim_Title");
                viewModel.GachaNewHero.IdChar2D = hero.MasterHero.ImageArt;
                viewModel.GachaNewHero.Description = hero.HeroBaseAttr.NickName;
                viewModel.GachaNewHero.HeroAnimation.ExecuteOnLoadAnimation(hero);
                viewModel.GachaNewHero.Visible = true;
            }
            viewModel.CurrentGacha++;
        }
    }

    private void OnShowNewEquipDone(GachaAnimationViewModel viewModel) {
        viewModel.TapButton = true;
        // In multi mode with skipping, the single view is swapped for the grid so that results
        // appear directly in it.
        if (viewModel.GachaHero.IsMulti && viewModel.SkipEffect) {
            viewModel.GachaNewEquip.Visible = false;
            viewModel.GachaNewMultiEquip.Visible = true;
        }
        float singleWait = (viewModel.GachaHero.IsMulti) ? 1.5f : 0f;
        
        // Only with SkipEffect does this handler advance the sequence itself, 0.2 s later. Without
        // it, nothing here calls ShowGachaNew again.
        if (viewModel.SkipEffect) {
            singleWait = 0.2f;
            Observable.Timer(TimeSpan.FromSeconds(singleWait)).Subscribe(single =>
            {
                viewModel.ExecuteShowGachaNew();
            });
        }

        // In multi mode this plays the grid-cell effect for the item at CurrentGacha, if one
        // remains.
        if (viewModel.GachaHero.IsMulti && viewModel.CurrentGacha < viewModel.TotalGacha) {
            EquipViewModel equipAnimationMulti = viewModel.GachaNewMultiEquip.Equips[viewModel.CurrentGacha];
            ShowEffectEquip(viewModel, equipAnimationMulti);
        }
    }

    private void OnShowNewHeroDone(GachaAnimationViewModel viewModel) {
        viewModel.TapButton = true;
        if (viewModel.GachaHero.IsMulti && viewModel.SkipEffect) {
            viewModel.GachaNewHero.Visible = false;
            viewModel.GachaNewMultiHero.Visible = true;
        }
        float singleWait = (viewModel.GachaHero.IsMulti) ? 1.5f : 0f;
        
        if (viewModel.SkipEffect) {
            singleWait = 0.2f;
            Observable.Timer(TimeSpan.FromSeconds(singleWait)).Subscribe(single =>
            {
                viewModel.ExecuteShowGachaNew();
            });
        }

        // Same grid-cell step as the equipment handler, using the hero animation at CurrentGacha.
        if (viewModel.GachaHero.IsMulti && viewModel.CurrentGacha < viewModel.TotalGacha) {
            HeroAnimationViewModel heroAnimationMulti = viewModel.GachaNewMultiHero.HeroeAnimations[viewModel.CurrentGacha];
            ShowEffect(viewModel, heroAnimationMulti);
        }
    }
}
