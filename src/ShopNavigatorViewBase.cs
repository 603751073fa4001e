/*
 * Base view that binds a shop navigator view model to Unity UI: serialized defaults seed the
 * model's Param, Message and Title, and Bind wires two text labels, two buttons, a command
 * listener and a property listener, each behind its own toggle. Subclasses override
 * ChangeCurrencyIconExecuted and ParamChanged to react, and the Execute methods publish commands
 * on the model's streams with the model as sender. Bind reads the model through ShopNavigator, so
 * the bound model must be a ShopNavigatorViewModel.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class ShopNavigatorViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// Initial Param for the view model, copied in by InitializeViewModel and hidden from the
    /// default inspector.
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    public ObjectParam _Param;

    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _Message;

    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Title;
    /// <summary>
    /// FormerlySerializedAs lets Unity keep values saved under the older lower-case field name when
    /// scenes and prefabs load.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Message")]
    [UnityEngine.Serialization.FormerlySerializedAs("_Messageinput")]
    protected UnityEngine.UI.Text _MessageInput; 
    [UnityEngine.Serialization.FormerlySerializedAs("_OkGotoShopbutton")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("OkGotoShop")]
    [HideInInspector]
    protected UnityEngine.UI.Button _OkGotoShopButton; 
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_CancelGotoShopbutton")]
    [uFrame.MVVM.Attributes.UFGroup("CancelGotoShop")]
    protected UnityEngine.UI.Button _CancelGotoShopButton; 
    [UnityEngine.Serialization.FormerlySerializedAs("_Titleinput")]
    [uFrame.MVVM.Attributes.UFGroup("Title")]
    [SerializeField]
    [HideInInspector]
    protected UnityEngine.UI.Text _TitleInput;

    /// <summary>
    /// Passed to BindProperty as the only-when-changed flag for Param notifications.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("_ParamonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Param")]
    protected bool _ParamOnlyWhenChanged;
    /// <summary>
    /// Each _Bind flag gates one binding in Bind; turning it off leaves that UI element or handler
    /// unwired.
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Message")]
    public bool _BindMessage = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("OkGotoShop")]
    public bool _BindOkGotoShop = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("CancelGotoShop")]
    public bool _BindCancelGotoShop = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Title")]
    public bool _BindTitle = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ChangeCurrencyIcon")]
    public bool _BindChangeCurrencyIcon = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Param")]
    public bool _BindParam = true;


    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// Declares ShopNavigatorViewModel as the view model type this view works with.
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof(ShopNavigatorViewModel);
        }
    }


    /// <summary>
    /// Typed access to the bound model; the cast throws InvalidCastException if ViewModelObject is
    /// another type.
    /// </summary>
    public ShopNavigatorViewModel ShopNavigator
    {
        get { return (ShopNavigatorViewModel)ViewModelObject; }
    }


    /// <summary>
    /// Seeds the model with the serialized defaults after the base initialization has run.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var viewModel = ((ShopNavigatorViewModel)model);
        viewModel.Param = this._Param;
        viewModel.Message = this._Message;
        viewModel.Title = this._Title;
 
    }
    public override void Bind()
    {
        base.Bind();
        // Text labels follow the model's Message and Title properties, and the buttons issue
        // OkGotoShop and CancelGotoShop when clicked.
        if (this._BindMessage)
        {
            this.BindTextToProperty(this._MessageInput, ShopNavigator.MessageProperty);
        }
        if (_BindOkGotoShop)
        {
            this.BindButtonToCommand(this._OkGotoShopButton, ShopNavigator.OkGotoShop);
        }
        if (_BindCancelGotoShop)
        {
            this.BindButtonToCommand(this._CancelGotoShopButton, ShopNavigator.CancelGotoShop);
        }
        if (this._BindTitle)
        {
            this.BindTextToProperty(this._TitleInput, ShopNavigator.TitleProperty);
        }
        if (this._BindChangeCurrencyIcon)
        {
            // Calls ChangeCurrencyIconExecuted each time the command executes, so subclasses can
            // react to it from any sender.
            ViewBindings.BindCommandExecuted(this, ShopNavigator.ChangeCurrencyIcon, this.ChangeCurrencyIconExecuted);
        }
        if (this._BindParam)
        {
            // ParamChanged receives Param values, filtered by _ParamOnlyWhenChanged.
            ViewBindings.BindProperty(this, ShopNavigator.ParamProperty, this.ParamChanged, this._ParamOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hooks for subclasses; the base does nothing on these notifications.
    /// </summary>
    public virtual void ChangeCurrencyIconExecuted(ChangeCurrencyIconCommand command)
    {
    }
    public virtual void ParamChanged(ObjectParam arg1)
    {
    }

    /// <summary>
    /// Publishes a new command on the model's stream with the model as Sender, which any bound
    /// handler observes.
    /// </summary>
    public virtual void ExecuteOkGotoShop()
    {
        this.ShopNavigator.OkGotoShop.OnNext(new OkGotoShopCommand()
                                                 {
                                                     Sender = this.ShopNavigator,
                                                 }
                                                 );
    }

    public virtual void ExecuteCancelGotoShop()
    {
        this.ShopNavigator.CancelGotoShop.OnNext(new CancelGotoShopCommand()
                                                     {
                                                         Sender = this.ShopNavigator,
                                                     }
                                                     );
    }

    public virtual void ExecuteChangeCurrencyIcon()
    {
        this.ShopNavigator.ChangeCurrencyIcon.OnNext(new ChangeCurrencyIconCommand()
                                                         {
                                                             Sender = this.ShopNavigator,
                                                         }
                                                         );
    }

    /// <summary>
    /// Same as the parameterless overload, but also sets arg as the command Argument.
    /// </summary>
    public virtual void ExecuteChangeCurrencyIcon(long arg)
    {
        this.ShopNavigator.ChangeCurrencyIcon.OnNext(new ChangeCurrencyIconCommand()
                                                         {
                                                             Sender = this.ShopNavigator,
                                                             Argument = arg,
                                                         }
                                                         );
    }


}
