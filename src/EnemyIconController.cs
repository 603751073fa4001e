/*
 * Copies an enemy hero's icon, level, type, name and rarity onto an icon view model. The two init
 * commands differ only in where the icon comes from: the hero's own icon or its master hero's
 * icon.
 */
using UnityEngine;
using System;
public class EnemyIconController : EnemyIconControllerBase {
    public EnemyIconController() : 
            base() {
    }

    public override void InitializeEnemyIcon(EnemyIconViewModel viewModel) {
        base.InitializeEnemyIcon(viewModel);
      }

    /// <summary>
    /// Publish the OnInitEnemyIcon command.
    /// </summary>
    public override void OnInitEnemyIcon(EnemyIconViewModel viewModel) {
        base.OnInitEnemyIcon(viewModel);
        // With no hero set, the view model's fields stay as they were.
        if (viewModel.Hero != null)
        {
            HeroEnemy hero = viewModel.Hero;
            viewModel.Icon = hero.HeroIcon;
            viewModel.Level = hero.Level;
            viewModel.HeroType = hero.Master.Type;
            viewModel.Name = hero.HeroAttr.Name;
            viewModel.Rarity = hero.HeroAttr.Rarity;
        }
    }

    /// <summary>
    /// Publish the OnInitMasterEnemyIcon command.
    /// </summary>
    public override void OnInitMasterEnemyIcon(EnemyIconViewModel viewModel) {
        base.OnInitMasterEnemyIcon(viewModel);
        if (viewModel.Hero != null)
        {
        // The master variant also needs MasterHero, since its icon comes from there. If MasterHero
        // is null, nothing is copied, not even the level or name.
        if(viewModel.Hero.MasterHero != null)
            {

                HeroEnemy hero = viewModel.Hero;

                viewModel.Icon = hero.MasterHero.MasterHeroIcon;
                viewModel.Level = hero.Level;
                viewModel.HeroType = hero.Master.Type;
                viewModel.Name = hero.HeroAttr.Name;
                viewModel.Rarity = hero.HeroAttr.Rarity;

            }
        }
    }
}
