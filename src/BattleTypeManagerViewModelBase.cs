/*
 * Exposes two signals, one carrying a BattleViewModel and one carrying nothing, with no bindable
 * properties. Bind creates both signals. The Execute methods wrap their arguments in fresh
 * commands, and FillCommands registers the two with their parameter types.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleTypeManagerViewModelBase : ViewModel
{
    [SerializeField]
    private Signal<CreateBattleTypeViewCommand>  _CreateBattleTypeView;
    [SerializeField]
    private Signal<CreateBattleTypeCommand>  _CreateBattleType;
    public BattleTypeManagerViewModelBase(string id) : base(id)
    {
    }
    
	public virtual Signal<CreateBattleTypeViewCommand> CreateBattleTypeView
    {
        get { return _CreateBattleTypeView; }
        set { _CreateBattleTypeView = value; }
    }
    public virtual Signal<CreateBattleTypeCommand> CreateBattleType
    {
        get { return _CreateBattleType; }
        set { _CreateBattleType = value; }
    }
    
    /// <summary>
    /// Both signals are null until this runs, so an Execute call before Bind throws.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        CreateBattleTypeView= new Signal<CreateBattleTypeViewCommand>(this);
        CreateBattleType= new Signal<CreateBattleTypeCommand>(this);
    }
    
    /// <summary>
    /// Executes the CreateBattleTypeView command
    /// </summary>
    public virtual void ExecuteCreateBattleTypeView(BattleViewModel argument)
    {
        // The BattleViewModel is placed in the command's Argument. A null argument is passed on as
        // is.
        CreateBattleTypeView.OnNext(new CreateBattleTypeViewCommand() {Argument = argument });
    }
    
    /// <summary>
    /// Executes the CreateBattleType command
    /// </summary>
    public virtual void ExecuteCreateBattleType()
    {
        CreateBattleType.OnNext(new CreateBattleTypeCommand() {});
    }
    /// <summary>
    /// CreateBattleTypeView declares BattleViewModel as its parameter and CreateBattleType declares
    /// void, matching their Execute methods.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("CreateBattleTypeView", CreateBattleTypeView){ParameterType = typeof(BattleViewModel)});
        list.Add(new ViewModelCommandInfo("CreateBattleType", CreateBattleType){ParameterType = typeof(void)});
    }
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
