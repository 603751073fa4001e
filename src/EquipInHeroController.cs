/// <summary>
/// An equip slot of a hero. Taking off and choosing an equip for the slot are handled by the hero's
/// equip panel, which subscribes to those commands.
/// </summary>
public class EquipInHeroController : EquipInHeroControllerBase
{
    public override void ChangeHeroInEquip(EquipInHeroViewModel viewModel, HeroIconViewModel arg)
    {
        base.ChangeHeroInEquip(viewModel, arg);
        viewModel.Hero = arg;
    }
}
