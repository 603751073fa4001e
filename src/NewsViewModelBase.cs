/*
 * Holds a news item's state as a reactive Master property and two command signals, LoadNews and
 * ClickThisNews. Bind creates all three. Until it runs, the backing fields are null, so reading or
 * writing Master throws. FillCommands and FillProperties list the signals and the property by name
 * for the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;



public class NewsViewModelBase : ViewModel
{
    
    private P<MasterNews> _MasterProperty;
    
    private Signal<LoadNewsCommand> _LoadNews;
    
    private Signal<ClickThisNewsCommand> _ClickThisNews;


    public NewsViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<MasterNews> MasterProperty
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


    public virtual MasterNews Master
    {
        get
        {
            // Reads through MasterProperty, so this throws a NullReferenceException if Bind has
            // not created it yet.
            return MasterProperty.Value;
        }
        set
        {
            MasterProperty.Value = value;
        }
    }

    public virtual Signal<LoadNewsCommand> LoadNews
    {
        get
        {
            return _LoadNews;
        }
        set
        {
            _LoadNews = value;
        }
    }

    public virtual Signal<ClickThisNewsCommand> ClickThisNews
    {
        get
        {
            return _ClickThisNews;
        }
        set
        {
            _ClickThisNews = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        LoadNews = new Signal<LoadNewsCommand>(this);
        ClickThisNews = new Signal<ClickThisNewsCommand>(this);
        // The "Master" name given here matches the Master accessor that wraps this property.
        _MasterProperty = new P<MasterNews>(this, "Master");
    }


    public virtual void ExecuteLoadNews()
    {
        // Sends the command with no Sender set, unlike the view's ExecuteLoadNews.
        LoadNews.OnNext(new LoadNewsCommand() {

        });
    }


    public virtual void ExecuteClickThisNews()
    {
        ClickThisNews.OnNext(new ClickThisNewsCommand() {

        });
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // A ParameterType of void marks each command as taking no argument.
        list.Add(new ViewModelCommandInfo("LoadNews", LoadNews) {
                    ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ClickThisNews", ClickThisNews) {
                    ParameterType = typeof(void) });
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_MasterProperty, false, false, false, false));
    }
}
