/*
 * Defines the skill view model's observable description and icon id, plus two signals,
 * OnClickOnItem and OnInitSkill. Bind creates all four objects, so the accessors and the Execute
 * methods must not run before it. The controller assigns the signals' actions, and views bind to
 * them. FillCommands and FillProperties register the objects with the framework by name.
 */
using UniRx;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class SkillViewModelBase : ViewModel
{
    private P<string> _SkillDescProperty;
    private P<long> _IconIdProperty;
    private Signal<OnClickOnItemCommand> _OnClickOnItem;
    private Signal<OnInitSkillCommand> _OnInitSkill;
    public SkillViewModelBase(string id) : 
            base(id)
    {
    }
    public virtual P<string> SkillDescProperty
    {
        get
        {
            return _SkillDescProperty;
        }
        set
        {
            _SkillDescProperty = value;
        }
    }
    public virtual P<long> IconIdProperty
    {
        get
        {
            return _IconIdProperty;
        }
        set
        {
            _IconIdProperty = value;
        }
    }
    /// <summary>
    /// Reads and writes go through SkillDescProperty, so both fail if that object has not been
    /// created yet.
    /// </summary>
    public virtual string SkillDesc
    {
        get
        {
            return SkillDescProperty.Value;
        }
        set
        {
            SkillDescProperty.Value = value;
        }
    }
    public virtual long IconId
    {
        get
        {
            return IconIdProperty.Value;
        }
        set
        {
            IconIdProperty.Value = value;
        }
    }
    public virtual Signal<OnClickOnItemCommand> OnClickOnItem
    {
        get
        {
            return _OnClickOnItem;
        }
        set
        {
            _OnClickOnItem = value;
        }
    }
    public virtual Signal<OnInitSkillCommand> OnInitSkill
    {
        get
        {
            return _OnInitSkill;
        }
        set
        {
            _OnInitSkill = value;
        }
    }
    public override void Bind()
    {
        base.Bind();
        // Signals are created with this model as owner; SkillControllerBase later sets their
        // Action to its handlers.
        OnClickOnItem = new Signal<OnClickOnItemCommand>(this);
        OnInitSkill = new Signal<OnInitSkillCommand>(this);
        _SkillDescProperty = new P<string>(this, "SkillDesc");
        // Creating new objects replaces any assigned through the public setters, dropping what
        // they held.
        _IconIdProperty = new P<long>(this, "IconId");
    }
    public virtual void ExecuteOnInitSkill()
    {
        // The command is built without setting Sender, unlike the view's ExecuteOnInitSkill
        // shortcut.
        OnInitSkill.OnNext(new OnInitSkillCommand());
    }
    public virtual void Execute(OnClickOnItemCommand argument)
    {
        // The caller's command is forwarded unchanged, so any Sender it lacks stays unset.
        OnClickOnItem.OnNext(argument);
    }
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnClickOnItem", OnClickOnItem){ ParameterType = typeof(OnClickOnItemCommand)});
        // The two commands are registered with different parameter types: OnClickOnItem with its
        // command type, OnInitSkill with void.
        list.Add(new ViewModelCommandInfo("OnInitSkill", OnInitSkill){ ParameterType = typeof(void)});
    }
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_SkillDescProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IconIdProperty, false, false, false, false));
    }
}
