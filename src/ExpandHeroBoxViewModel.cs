/// <summary>
/// Extends the generated base with three caller-set callbacks and an expand type that sit outside
/// the bound properties.
/// </summary>
public class ExpandHeroBoxViewModel : ExpandHeroBoxViewModelBase
{
    public System.Action CallbackGotoShop;
    public System.Action CallbackYes;
    public System.Action CallbackNo;
    public ExpandSlotType ExpandType;
    public ExpandHeroBoxViewModel(string id)
        : base(id)
    {
    }
}
