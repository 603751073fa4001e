/*
 * Holds a help page's Master as a reactive property and a ClickThisPage command signal. Bind
 * creates both, and until it runs the Master accessor throws because its backing field is null.
 * FillCommands and FillProperties expose both by name to the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;



public class PageViewModelBase : ViewModel
{
    
    private P<MasterPage> _MasterProperty;
    
    private Signal<ClickThisPageCommand> _ClickThisPage;


    public PageViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<MasterPage> MasterProperty
    {
        get
        {
            return _MasterProperty;
        }
        set
        {
            _MasterProperty = value;
        }
    }


    public virtual MasterPage Master
    {
        get
        {
            // This throws a NullReferenceException if read before Bind has created MasterProperty.
            return MasterProperty.Value;
        }
        set
        {
            MasterProperty.Value = value;
        }
    }

    public virtual Signal<ClickThisPageCommand> ClickThisPage
    {
        get
        {
            return _ClickThisPage;
        }
        set
        {
            _ClickThisPage = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        ClickThisPage = new Signal<ClickThisPageCommand>(this);
        _MasterProperty = new P<MasterPage>(this, "Master");
    }


    public virtual void ExecuteClickThisPage()
    {
        // Sends the click with no Sender set, unlike the view's ExecuteClickThisPage.
        ClickThisPage.OnNext(new ClickThisPageCommand() {

        });
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ClickThisPage", ClickThisPage) {
                    ParameterType = typeof(void) });
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_MasterProperty, false, false, false, false));
    }
}
