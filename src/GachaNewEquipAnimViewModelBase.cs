/*
 * Carries only two parameterless command signals for the equipment reveal animation. Bind creates
 * them and FillCommands publishes them; the class has no reactive properties of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;
using Debug = UnityEngine.Debug;
using uFrame.MVVM.ViewModels;


public class GachaNewEquipAnimViewModelBase : ViewModel 
{
    /// <summary>
    /// Null until Bind assigns them through the virtual setters.
    /// </summary>
    private Signal<ShowNewEquipDoneCommand> _ShowNewEquipDone;
    private Signal<LoadNewEquipDoneCommand> _LoadNewEquipDone;

    public GachaNewEquipAnimViewModelBase(string id)
        : base(id)
    {
    }
    
    public virtual Signal<ShowNewEquipDoneCommand> ShowNewEquipDone
    {
        get
        {
            return _ShowNewEquipDone;
        }
        set
        {
            _ShowNewEquipDone = value;
        }
    }
    
    public virtual Signal<LoadNewEquipDoneCommand> LoadNewEquipDone
    {
        get
        {
            return _LoadNewEquipDone;
        }
        set
        {
            _LoadNewEquipDone = value;
        }
    }
    
    /// <summary>
    /// Must run before either Execute method, which otherwise dereferences a null signal.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        ShowNewEquipDone = new Signal<ShowNewEquipDoneCommand>(this);
        LoadNewEquipDone = new Signal<LoadNewEquipDoneCommand>(this);
    }
    
    /// <summary>
    /// Each call sends a new, empty command object, so handlers receive no data with it.
    /// </summary>
    public virtual void ExecuteShowNewEquipDone()
    {
        ShowNewEquipDone.OnNext(new ShowNewEquipDoneCommand()
        {
        });
    }
    
    public virtual void ExecuteLoadNewEquipDone()
    {
        LoadNewEquipDone.OnNext(new LoadNewEquipDoneCommand()
        {
        });
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowNewEquipDone", ShowNewEquipDone)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("LoadNewEquipDone", LoadNewEquipDone)
        {
            ParameterType = typeof(void),
        });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        // Only the base class's properties are listed, since this class declares none.
        base.FillProperties(list);
    }
}
