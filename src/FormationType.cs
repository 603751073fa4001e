/// <summary>
/// Five formation kinds, held in the Type property of both formation view models.
/// </summary>
public enum FormationType {
    FrontDamage,
    BackDamage,
    FrontArmor,
    BackArmor,
    OtherContribute,
}
