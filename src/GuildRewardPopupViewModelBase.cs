/*
 * Backs a guild reward popup: a bindable collection of reward row view models plus LoadList and
 * Close signals that publish argument-free commands. The collection and signals stay null until
 * Bind runs, and nothing here adds rows, so filling ListReward falls to whatever handles LoadList.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GuildRewardPopupViewModelBase : ViewModel
{
    
    private ModelCollection<GuildRewardRowViewModel> _ListReward;
    
    private Signal<LoadListCommand> _LoadList;
    
    private Signal<CloseCommand> _Close;
    
    public GuildRewardPopupViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual ModelCollection<GuildRewardRowViewModel> ListReward
    {
        get
        {
            return _ListReward;
        }
        set
        {
            _ListReward = value;
        }
    }
    
    public virtual Signal<LoadListCommand> LoadList
    {
        get
        {
            return _LoadList;
        }
        set
        {
            _LoadList = value;
        }
    }
    
    public virtual Signal<CloseCommand> Close
    {
        get
        {
            return _Close;
        }
        set
        {
            _Close = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this.LoadList = new Signal<LoadListCommand>(this);
        this.Close = new Signal<CloseCommand>(this);
        // The name "ListReward" matches the accessor so bindings can find the collection.
        this._ListReward = new ModelCollection<GuildRewardRowViewModel>(this, "ListReward");
    }
    
    /// <summary>
    /// Publishes a new empty LoadListCommand; since it carries nothing, the handler decides what to
    /// load.
    /// </summary>
    public virtual void ExecuteLoadList()
    {
        this.LoadList.OnNext(new LoadListCommand());
    }
    
    public virtual void ExecuteClose()
    {
        this.Close.OnNext(new CloseCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadList", this.LoadList){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("Close", this.Close){ ParameterType=typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // First two flags true: the collection holds view models and is registered as a
        // collection, not a single value.
        list.Add(new ViewModelPropertyInfo(this._ListReward, true, true, false, false));
    }
}
