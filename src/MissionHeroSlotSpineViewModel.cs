/*
 * Declares a view model with no properties or commands of its own. Bind, FillCommands and
 * FillProperties only call the base ViewModel, and the derived class adds nothing but a
 * constructor that passes the id on.
 */
using uFrame.MVVM.ViewModels;
public class MissionHeroSlotSpineViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    public MissionHeroSlotSpineViewModelBase(string id) : 
            base(id)
    {
    }
    
    public override void Bind()
    {
        base.Bind();
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
public class MissionHeroSlotSpineViewModel : MissionHeroSlotSpineViewModelBase
{
    public MissionHeroSlotSpineViewModel(string id) : base(id) { }
    
}
