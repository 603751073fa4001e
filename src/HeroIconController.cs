using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class HeroIconController : HeroIconControllerBase
{
    public override void InitializeHeroIcon(HeroIconViewModel viewModel)
    {
        base.InitializeHeroIcon(viewModel);
    }

    /// <summary>
    /// Fills the icon from its user hero; with no hero the icon fields are left unchanged.
    /// </summary>
    public override void OnInitHeroIcon(HeroIconViewModel viewModel)
    {
        base.OnInitHeroIcon(viewModel);
        if (viewModel.Hero != null)
        {
            UserHero hero = viewModel.Hero;
            viewModel.Icon = hero.HeroIcon;
            viewModel.Level = hero.Level;
            viewModel.MaxLevel = hero.MaxLevel;
            viewModel.HeroType = hero.Master.Type;
            viewModel.Name = hero.HeroAttr.Name;
            viewModel.Rarity = hero.Rarity;
            viewModel.IsLock = hero.IsLock;
            viewModel.IsLeader = hero.IsLeader;
            // Magic heroes show their magic attack, the others their physical attack.
            viewModel.Attack = hero.Master.SubType == HeroSubType.Magic ? hero.MagicAttack : hero.PhysicAttack;
            viewModel.Defence = hero.Defence;
            viewModel.HP = hero.HeathPoint;
            viewModel.Speed = hero.Speed;
            // What the hero gives when sold, and as material exp (the strengthen service's rule).
            viewModel.Gold = hero.HeroAttr.Price;
            viewModel.Topaz = hero.HeroAttr.Topaz;
            viewModel.BeExp = (int)(hero.Level <= GameDefine.MAX_LEVEL_NORMAL ? hero.MaterialEXPNormal : hero.MaterialEXPOverlimit);
        }
    }

    /// <summary>
    /// The label under the icon shows what the status names: the exp it gives (times its exp
    /// factor), its selling gold or topaz; none or over-limit leave it empty.
    /// </summary>
    public override void OnChangeLabel(HeroIconViewModel viewModel, HeroIconLabelStatus arg)
    {
        base.OnChangeLabel(viewModel, arg);
        viewModel.LabelStatus = arg;
        switch (arg)
        {
            case HeroIconLabelStatus.Exp:
                viewModel.Label = string.Format(viewModel.EXP_FORMAT, Mathf.RoundToInt(viewModel.BeExp * viewModel.DoubleExp));
                break;
            case HeroIconLabelStatus.Gold:
                viewModel.Label = string.Format(viewModel.GOLD_FORMAT, viewModel.Gold);
                break;
            case HeroIconLabelStatus.Topaz:
                viewModel.Label = string.Format(viewModel.TOPAZ_FORMAT, viewModel.Topaz);
                break;
            default:
                viewModel.Label = string.Empty;
                break;
        }
    }
}
