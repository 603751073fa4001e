/*
 * Defines the bindable state and commands of a confirm popup: four strings for the title, body and
 * button labels, and three signals for accept, cancel and initialization. Bind must run before
 * anything else, since it creates every signal and P<string>, and the string accessors and Execute
 * methods dereference those fields. Each Execute method pushes a new, empty command object into
 * its signal. FillCommands and FillProperties list the signals and properties under the same names
 * the accessors use.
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

public class PopupConfirmCommonViewModelBase : ViewModel
{
    private P<string> _TitleMessageProperty;
    private P<string> _ContentMessageProperty;
    private P<string> _CancelLabelProperty;
    private P<string> _AcceptLabelProperty;
    /// <summary>
    /// Command channels; each stays null until Bind assigns it.
    /// </summary>
    private Signal<OnAcceptPopupConfirmCommand> _OnAcceptPopupConfirm;
    private Signal<OnCancelPopupConfirmCommand> _OnCancelPopupConfirm;
    private Signal<OnInitPopupConfirmModelCommand> _OnInitPopupConfirmModel;
    public PopupConfirmCommonViewModelBase(string id) : base(id) { }
    public virtual P<string> TitleMessageProperty
    {
        get { return _TitleMessageProperty; }
        set { _TitleMessageProperty = value; }
    }
    public virtual P<string> ContentMessageProperty
    {
        get { return _ContentMessageProperty; }
        set { _ContentMessageProperty = value; }
    }
    public virtual P<string> CancelLabelProperty
    {
        get { return _CancelLabelProperty; }
        set { _CancelLabelProperty = value; }
    }
    public virtual P<string> AcceptLabelProperty
    {
        get { return _AcceptLabelProperty; }
        set { _AcceptLabelProperty = value; }
    }
    /// <summary>
    /// Reads and writes through the TitleMessageProperty accessor, not the field, so replacing the
    /// P&lt;string&gt; through that setter redirects this accessor too; the other three string
    /// accessors work the same way.
    /// </summary>
    public virtual string TitleMessage
    {
        get { return TitleMessageProperty.Value; }
        set { TitleMessageProperty.Value = value; }
    }
    public virtual string ContentMessage
    {
        get { return ContentMessageProperty.Value; }
        set { ContentMessageProperty.Value = value; }
    }
    public virtual string CancelLabel
    {
        get { return CancelLabelProperty.Value; }
        set { CancelLabelProperty.Value = value; }
    }
    public virtual string AcceptLabel
    {
        get { return AcceptLabelProperty.Value; }
        set { AcceptLabelProperty.Value = value; }
    }
    public virtual Signal<OnAcceptPopupConfirmCommand> OnAcceptPopupConfirm
    {
        get { return _OnAcceptPopupConfirm; }
        set { _OnAcceptPopupConfirm = value; }
    }
    public virtual Signal<OnCancelPopupConfirmCommand> OnCancelPopupConfirm
    {
        get { return _OnCancelPopupConfirm; }
        set { _OnCancelPopupConfirm = value; }
    }
    public virtual Signal<OnInitPopupConfirmModelCommand> OnInitPopupConfirmModel
    {
        get { return _OnInitPopupConfirmModel; }
        set { _OnInitPopupConfirmModel = value; }
    }
    /// <summary>
    /// The signals are assigned through their virtual setters, so a subclass that overrides one of
    /// those setters runs during Bind. The four P&lt;string&gt; objects go straight into the
    /// backing fields and bypass their setters.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        OnAcceptPopupConfirm = new Signal<OnAcceptPopupConfirmCommand>(this);
        OnCancelPopupConfirm = new Signal<OnCancelPopupConfirmCommand>(this);
        OnInitPopupConfirmModel = new Signal<OnInitPopupConfirmModelCommand>(this);
        _TitleMessageProperty = new P<string>(this, "TitleMessage");
        _ContentMessageProperty = new P<string>(this, "ContentMessage");
        _CancelLabelProperty = new P<string>(this, "CancelLabel");
        _AcceptLabelProperty = new P<string>(this, "AcceptLabel");
    }
    /// <summary>
    /// Each call builds a fresh command, so no command object is shared between presses; with no
    /// fields set, it carries no payload.
    /// </summary>
    public virtual void ExecuteOnAcceptPopupConfirm()
    {
        OnAcceptPopupConfirm.OnNext(new OnAcceptPopupConfirmCommand()
        {
        });
    }
    public virtual void ExecuteOnCancelPopupConfirm()
    {
        OnCancelPopupConfirm.OnNext(new OnCancelPopupConfirmCommand()
        {
        });
    }
    public virtual void ExecuteOnInitPopupConfirmModel()
    {
        OnInitPopupConfirmModel.OnNext(new OnInitPopupConfirmModelCommand()
        {
        });
    }
    /// <summary>
    /// Registers the three signals after the base entries; ParameterType is void because the
    /// Execute methods take no argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnAcceptPopupConfirm", OnAcceptPopupConfirm){ParameterType = typeof(void),}
        );
        list.Add(new ViewModelCommandInfo("OnCancelPopupConfirm", OnCancelPopupConfirm){ParameterType = typeof(void),}
        );
        list.Add(new ViewModelCommandInfo("OnInitPopupConfirmModel", OnInitPopupConfirmModel){ParameterType = typeof(void),}
        );
    }
    /// <summary>
    /// Property entries follow the field order: title, content, cancel label, accept label.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_TitleMessageProperty, false, false, false, false)
        );
        list.Add(new ViewModelPropertyInfo(_ContentMessageProperty, false, false, false, false)
        );
        list.Add(new ViewModelPropertyInfo(_CancelLabelProperty, false, false, false, false)
        );
        list.Add(new ViewModelPropertyInfo(_AcceptLabelProperty, false, false, false, false)
        );
    }
}
