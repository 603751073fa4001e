/*
 * Exposes a settings panel's seven parameterless commands as uFrame signals and declares no
 * bindable properties of its own. Bind creates each signal through its virtual setter; until then
 * every signal property is null, and the Execute methods would throw on OnNext. Each Execute
 * method sends a new, empty command into its signal. FillCommands registers all seven signals
 * under the same names as their properties.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class SettingPanelViewModelBase : ViewModel
{
    /// <summary>
    /// Backing fields for the signals; each stays null until Bind runs. Calling a property setter
    /// from outside replaces the signal that the Execute methods and FillCommands use.
    /// </summary>
    private Signal<OpenDocumentaryCommand> _OpenDocumentary;
    private Signal<OpenDungeonScheduleCommand> _OpenDungeonSchedule;
    private Signal<CloseCommand> _Close;
    private Signal<OpenHelpCommand> _OpenHelp;
    private Signal<OpenSettingCommand> _OpenSetting;
    private Signal<OnShowCommand> _OnShow;
    private Signal<OpenLoginRewardCommand> _OpenLoginReward;
    public SettingPanelViewModelBase(string id) : base(id) { }
    public virtual Signal<OpenDocumentaryCommand> OpenDocumentary
    {
        get { return _OpenDocumentary; }
        set { _OpenDocumentary = value; }
    }
    public virtual Signal<OpenDungeonScheduleCommand> OpenDungeonSchedule
    {
        get { return _OpenDungeonSchedule; }
        set { _OpenDungeonSchedule = value; }
    }
    public virtual Signal<CloseCommand> Close
    {
        get { return _Close; }
        set { _Close = value; }
    }
    public virtual Signal<OpenHelpCommand> OpenHelp
    {
        get { return _OpenHelp; }
        set { _OpenHelp = value; }
    }
    public virtual Signal<OpenSettingCommand> OpenSetting
    {
        get { return _OpenSetting; }
        set { _OpenSetting = value; }
    }
    public virtual Signal<OnShowCommand> OnShow
    {
        get { return _OnShow; }
        set { _OnShow = value; }
    }
    public virtual Signal<OpenLoginRewardCommand> OpenLoginReward
    {
        get { return _OpenLoginReward; }
        set { _OpenLoginReward = value; }
    }
    /// <summary>
    /// Assigns through the virtual setters, so a subclass that overrides any signal setter sees its
    /// signal during Bind; the order here matches FillCommands.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        OpenDocumentary = new Signal<OpenDocumentaryCommand>(this);
        OpenDungeonSchedule = new Signal<OpenDungeonScheduleCommand>(this);
        Close = new Signal<CloseCommand>(this);
        OpenHelp = new Signal<OpenHelpCommand>(this);
        OpenSetting = new Signal<OpenSettingCommand>(this);
        OnShow = new Signal<OnShowCommand>(this);
        OpenLoginReward = new Signal<OpenLoginRewardCommand>(this);
    }
    /// <summary>
    /// Builds a new, empty OpenDocumentaryCommand on each call; the other six Execute methods do
    /// the same for their signals.
    /// </summary>
    public virtual void ExecuteOpenDocumentary()
    {
        OpenDocumentary.OnNext(new OpenDocumentaryCommand()
        {
        });
    }
    public virtual void ExecuteOpenDungeonSchedule()
    {
        OpenDungeonSchedule.OnNext(new OpenDungeonScheduleCommand()
        {
        });
    }
    public virtual void ExecuteClose()
    {
        Close.OnNext(new CloseCommand()
        {
        });
    }
    public virtual void ExecuteOpenHelp()
    {
        OpenHelp.OnNext(new OpenHelpCommand()
        {
        });
    }
    public virtual void ExecuteOpenSetting()
    {
        OpenSetting.OnNext(new OpenSettingCommand()
        {
        });
    }
    /// <summary>
    /// OnShow is a command like the rest: it fires only when ExecuteOnShow is called, not on any
    /// display event in this class.
    /// </summary>
    public virtual void ExecuteOnShow()
    {
        OnShow.OnNext(new OnShowCommand()
        {
        });
    }
    public virtual void ExecuteOpenLoginReward()
    {
        OpenLoginReward.OnNext(new OpenLoginRewardCommand()
        {
        });
    }
    /// <summary>
    /// Each entry pairs a command name with the signal read through its property, so a replaced
    /// signal is the one that gets registered. ParameterType void matches the argument-free Execute
    /// methods.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OpenDocumentary", OpenDocumentary){ParameterType = typeof(void),}
        );
        list.Add(new ViewModelCommandInfo("OpenDungeonSchedule", OpenDungeonSchedule){ParameterType = typeof(void),}
        );
        list.Add(new ViewModelCommandInfo("Close", Close){ParameterType = typeof(void),}
        );
        list.Add(new ViewModelCommandInfo("OpenHelp", OpenHelp){ParameterType = typeof(void),}
        );
        list.Add(new ViewModelCommandInfo("OpenSetting", OpenSetting){ParameterType = typeof(void),}
        );
        list.Add(new ViewModelCommandInfo("OnShow", OnShow){ParameterType = typeof(void),}
        );
        list.Add(new ViewModelCommandInfo("OpenLoginReward", OpenLoginReward){ParameterType = typeof(void),}
        );
    }
    /// <summary>
    /// Adds nothing beyond the base class, since this panel has no properties of its own.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
