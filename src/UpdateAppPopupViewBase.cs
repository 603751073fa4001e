/*
 * Backs an update-app popup with an UpdateAppPopupViewModel. InitializeViewModel copies five
 * inspector values into the model, including a close callback and an action string. Bind then
 * subscribes only Title, Message and ForceUpdate to empty Changed hooks, each behind its own
 * toggle and only-when-changed flag. OnClose and ActionSchema reach the model but get no binding
 * here. The view talks back through two commands, UpdateApp and Close, each sent with the model as
 * Sender.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
#pragma warning disable
using System;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UnityEngine;
using UnityEngine.Serialization;


public partial class UpdateAppPopupViewBase : uFrame.MVVM.Views.ViewBase
{
    [SerializeField]
    [HideInInspector]
    [UFGroup("Title")]
    [FormerlySerializedAs("_TitleonlyWhenChanged")]
    protected Boolean _TitleOnlyWhenChanged;

    [FormerlySerializedAs("_MessageonlyWhenChanged")]
    [SerializeField]
    [UFGroup("Message")]
    [HideInInspector]
    protected Boolean _MessageOnlyWhenChanged;

    [FormerlySerializedAs("_ForceUpdateonlyWhenChanged")]
    [UFGroup("ForceUpdate")]
    [HideInInspector]
    [SerializeField]
    protected Boolean _ForceUpdateOnlyWhenChanged;

    /// <summary>
    /// Delegate handed to the model's OnClose in InitializeViewModel; nothing in this class invokes
    /// it.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public System.Action _OnClose;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _ActionSchema;

    /// <summary>
    /// Inspector seed for ForceUpdate. Afterwards the value reaches ForceUpdateChanged through the
    /// binding when _BindForceUpdate is true.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _ForceUpdate;

    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public string _Title;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public string _Message;
    
    [HideInInspector]
    [UFToggleGroup("Message")]
    public bool _BindMessage = true;
    
    [UFToggleGroup("Title")]
    [HideInInspector]
    public bool _BindTitle = true;
    
    [UFToggleGroup("ForceUpdate")]
    [HideInInspector]
    public bool _BindForceUpdate = true;
    

    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(UpdateAppPopupViewModel);
        }
    }
    
    public UpdateAppPopupViewModel UpdateAppPopup
    {
        get
        {
            return ((UpdateAppPopupViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        // Base setup runs first; the five assignments below then replace whatever the model held
        // for the same properties.
        base.InitializeViewModel(model);
        var viewModel = ((UpdateAppPopupViewModel)(model));
        viewModel.OnClose = this._OnClose;
        viewModel.ActionSchema = this._ActionSchema;
        viewModel.ForceUpdate = this._ForceUpdate;
        viewModel.Title = this._Title;
        viewModel.Message = this._Message;
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Message is bound before Title and ForceUpdate. With all toggles on, each of the three
        // hooks receives its property through BindProperty.
        if ((this._BindMessage == true))
        {
            this.BindProperty<string>(this.UpdateAppPopup.MessageProperty, this.MessageChanged, this._MessageOnlyWhenChanged);
        }
        if ((this._BindTitle == true))
        {
            this.BindProperty<string>(this.UpdateAppPopup.TitleProperty, this.TitleChanged, this._TitleOnlyWhenChanged);
        }
        if ((this._BindForceUpdate == true))
        {
            this.BindProperty<bool>(this.UpdateAppPopup.ForceUpdateProperty, this.ForceUpdateChanged, this._ForceUpdateOnlyWhenChanged);
        }
    }
    
    public virtual void MessageChanged(string arg1)
    {
    }
    
    public virtual void TitleChanged(string arg1)
    {
    }
    
    /// <summary>
    /// Empty hook receiving ForceUpdate values; subclasses override it to react to the flag.
    /// </summary>
    public virtual void ForceUpdateChanged(bool arg1)
    {
    }
    
    public virtual void ExecuteUpdateApp()
    {
        // Fires UpdateApp with no Argument; the handler on the model side decides what the update
        // does.
        this.UpdateAppPopup.UpdateApp.OnNext(new UpdateAppCommand()
        {
            Sender = this.UpdateAppPopup
        });
    }
    
    public virtual void ExecuteClose()
    {
        // Fires Close through the command stream rather than calling _OnClose directly, since the
        // callback was handed to the model.
        this.UpdateAppPopup.Close.OnNext(new CloseCommand()
        {
            Sender = this.UpdateAppPopup
        });
    }
}
