using uFrame.MVVM;
using UnityEngine;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
/// <summary>
/// View Model for the HeroCategoryViewModel
/// </summary>
public partial class HeroCategoryViewModelBase : ViewModel
{
    
    /// <summary>
    /// Created in Bind, so it is null until Bind has run on this instance.
    /// </summary>
    private P<MasterHeroCategory> _MasterProperty;
    
    private Signal<ClickThisCategoryCommand> _ClickThisCategory;
    
    public HeroCategoryViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Exposes the reactive wrapper, which views subscribe to; Master reads and writes its Value.
    /// </summary>
    public virtual P<MasterHeroCategory> MasterProperty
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
    
    /// <summary>
    /// Reading or writing this before Bind throws, since MasterProperty is still null then.
    /// </summary>
    public virtual MasterHeroCategory Master
    {
        get
        {
            return MasterProperty.Value;
        }
        set
        {
            MasterProperty.Value = value;
        }
    }
    
    public virtual Signal<ClickThisCategoryCommand> ClickThisCategory
    {
        get
        {
            return _ClickThisCategory;
        }
        set
        {
            _ClickThisCategory = value;
        }
    }
    
    /// <summary>
    /// This method will bind the properties, and commands to the instance methods on this instance
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // The signal must exist before FillCommands runs, or the command info would hold a null
        // signal.
        ClickThisCategory = new Signal<ClickThisCategoryCommand>(this);
        _MasterProperty = new P<MasterHeroCategory>(this, "Master");
    }
    
    /// <summary>
    /// Sends a fresh command with no argument each time; the subscribers decide what a click does.
    /// </summary>
    public virtual void ExecuteClickThisCategory()
    {
        ClickThisCategory.OnNext(new ClickThisCategoryCommand());
    }
    
    /// <summary>
    /// Fills the commands on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // The name given here must match the signal's member name for default view mapping to find
        // it.
        list.Add(new ViewModelCommandInfo("ClickThisCategory", ClickThisCategory) {ParameterType = typeof(void), });
    }
    
    /// <summary>
    /// Fills the properties on this view model, this can be used for default view mapping
    /// </summary>
    /// <param name="list">The list.</param>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Master is registered as a plain value, not as a view model, so no child view is created
        // for it.
        list.Add(new ViewModelPropertyInfo(_MasterProperty, false, false, false, false));
    }
}
/// <summary>
/// ViewModel Implementation for HeroCategoryViewModel
/// </summary>
public  partial class HeroCategoryViewModel : HeroCategoryViewModelBase
{
    
    public HeroCategoryViewModel(string id) : 
            base(id)
    {
    }
}
