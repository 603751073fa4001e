/*
 * Lose-screen view model that inherits every battle-end property and signal, then adds five
 * parameterless signals for the player's choices. Bind chains to the battle-end Bind before
 * creating its own signals. FillCommands registers the five signals after the inherited entries,
 * and FillProperties contributes nothing beyond the base.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

/// <summary>
/// This derives from the hand-written BattleEndStatusViewModel rather than its generated base. As a
/// result, OpenShop, AfterCLose and BattleResultData are inherited too, and the subclass's
/// CanContinue calls that OpenShop.
/// </summary>
public class BattleLoseViewModelBase : BattleEndStatusViewModel
{
    /// <summary>
    /// These signals are null until Bind runs, so calling any Execute method before Bind throws.
    /// </summary>
    [SerializeField]
    private Signal<HandleBackCommand>  _HandleBack;
    [SerializeField]
    private Signal<HandleOpenGachaTopCommand>  _HandleOpenGachaTop;
    [SerializeField]
    private Signal<HandleOpenHeroMenuCommand>  _HandleOpenHeroMenu;
    [SerializeField]
    private Signal<OpenPopUpHelpUserStrengthenCommand>  _OpenPopUpHelpUserStrengthen;
    [SerializeField]
    private Signal<HandleContinueCommand>  _HandleContinue;
    public BattleLoseViewModelBase(string id) : base(id)
    {
    }
    
	public virtual Signal<HandleBackCommand> HandleBack
    {
        get { return _HandleBack; }
        set { _HandleBack = value; }
    }
    public virtual Signal<HandleOpenGachaTopCommand> HandleOpenGachaTop
    {
        get { return _HandleOpenGachaTop; }
        set { _HandleOpenGachaTop = value; }
    }
    public virtual Signal<HandleOpenHeroMenuCommand> HandleOpenHeroMenu
    {
        get { return _HandleOpenHeroMenu; }
        set { _HandleOpenHeroMenu = value; }
    }
    public virtual Signal<OpenPopUpHelpUserStrengthenCommand> OpenPopUpHelpUserStrengthen
    {
        get { return _OpenPopUpHelpUserStrengthen; }
        set { _OpenPopUpHelpUserStrengthen = value; }
    }
    public virtual Signal<HandleContinueCommand> HandleContinue
    {
        get { return _HandleContinue; }
        set { _HandleContinue = value; }
    }
    
    /// <summary>
    /// base.Bind must come first because it creates the inherited battle-end signals and
    /// properties. Skipping it would leave ResultData, HeroLeader and the five earlier signals
    /// null.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        HandleBack= new Signal<HandleBackCommand>(this);
        HandleOpenGachaTop= new Signal<HandleOpenGachaTopCommand>(this);
        HandleOpenHeroMenu= new Signal<HandleOpenHeroMenuCommand>(this);
        OpenPopUpHelpUserStrengthen= new Signal<OpenPopUpHelpUserStrengthenCommand>(this);
        HandleContinue= new Signal<HandleContinueCommand>(this);
    }
    
    /// <summary>
    /// Executes the HandleBack command
    /// </summary>
    public virtual void ExecuteHandleBack()
    {
        // Each Execute method here builds a new argument-less command and pushes it into its
        // signal. The command carries no data, so subscribers only learn that the action fired.
        HandleBack.OnNext(new HandleBackCommand() {});
    }
    
    /// <summary>
    /// Executes the HandleOpenGachaTop command
    /// </summary>
    public virtual void ExecuteHandleOpenGachaTop()
    {
        HandleOpenGachaTop.OnNext(new HandleOpenGachaTopCommand() {});
    }
    
    /// <summary>
    /// Executes the HandleOpenHeroMenu command
    /// </summary>
    public virtual void ExecuteHandleOpenHeroMenu()
    {
        HandleOpenHeroMenu.OnNext(new HandleOpenHeroMenuCommand() {});
    }
    
    /// <summary>
    /// Executes the OpenPopUpHelpUserStrengthen command
    /// </summary>
    public virtual void ExecuteOpenPopUpHelpUserStrengthen()
    {
        OpenPopUpHelpUserStrengthen.OnNext(new OpenPopUpHelpUserStrengthenCommand() {});
    }
    
    /// <summary>
    /// Executes the HandleContinue command
    /// </summary>
    public virtual void ExecuteHandleContinue()
    {
        HandleContinue.OnNext(new HandleContinueCommand() {});
    }
    /// <summary>
    /// All five are registered with a void parameter, matching the argument-less Execute methods.
    /// They follow the five battle-end commands added by the base call.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("HandleBack", HandleBack){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("HandleOpenGachaTop", HandleOpenGachaTop){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("HandleOpenHeroMenu", HandleOpenHeroMenu){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenPopUpHelpUserStrengthen", OpenPopUpHelpUserStrengthen){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("HandleContinue", HandleContinue){ParameterType = typeof(void)});
    }
    /// <summary>
    /// There are no properties of its own. The inherited HeroLeader and ResultData entries arrive
    /// through the base call.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
