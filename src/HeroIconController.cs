using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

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
        }
    }
}
