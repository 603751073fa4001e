/// <summary>
/// Empty ViewModelCommand created fresh by each ExecuteLoadListHeroEquip call.
/// </summary>
public class LoadListHeroEquipCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
    public LoadListHeroEquipCommand()
    {
    }
}
