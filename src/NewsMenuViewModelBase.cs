/*
 * News menu view model base with no properties or commands of its own. Bind, FillCommands and
 * FillProperties only call the ViewModel versions, so the framework's lists get no extra entries.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

public class NewsMenuViewModelBase : ViewModel
{
    public NewsMenuViewModelBase(string id) : 
            base(id)
    {
    }
    
    public override void Bind()
    {
        base.Bind();
        
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
