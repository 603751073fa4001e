using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using System;

public partial class ConfirmPopupSystemViewBase : PopupSystemView
{
    #region Inspector Fields
    /// <summary>
    /// Inspector value copied into the view model in InitializeViewModel.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _TextNo;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _TextYes;
    [UFToggleGroup("TextYes")]
    [HideInInspector]
    public bool _BindTextYes = true;
    /// <summary>
    /// When set, TextYesChanged fires only on later changes rather than also on bind.
    /// </summary>
    [UFGroup("TextYes")]
    [SerializeField]
    [FormerlySerializedAs("_TextYesonlyWhenChanged")]
    [HideInInspector]
    protected bool _TextYesOnlyWhenChanged;
    [UFToggleGroup("TextNo")]
    [HideInInspector]
    public bool _BindTextNo = true;
    [UFGroup("TextNo")]
    [SerializeField]
    [FormerlySerializedAs("_TextNoonlyWhenChanged")]
    [HideInInspector]
    protected bool _TextNoOnlyWhenChanged;
    #endregion

    /// <summary>
    /// Default identifier for the ConfirmPopupSystem screen.  This screen can be identified by this unqiue identifier.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// The type of the ViewModel objects that this View can bind to.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof (ConfirmPopupSystemViewModel);
        }
    }
    /// <summary>
    /// The ViewModel which this View is controlling
    /// </summary>
    public ConfirmPopupSystemViewModel ConfirmPopupSystem
    {
        get
        {
            return (ConfirmPopupSystemViewModel)ViewModelObject;
        }
    }
    /// <summary>
    /// A ViewModel is being set on the view, allow the view to set any additional properties on the ViewModel before it's bound.
    /// </summary>
    /// <param name="model">The ViewModel that was just created, or assigned to the View</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        // Cast throws if a model of another type is assigned.
        var concreteModel = (ConfirmPopupSystemViewModel)model;
        // Inspector text overwrites whatever the model held before binding.
        concreteModel.TextNo = _TextNo;
        concreteModel.TextYes = _TextYes;
    }
    /// <summary>
    /// Called when the View is being bound to its ViewModel.  You should bind all of the View's behaviors here.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // With the toggle off, TextYesChanged is never called for this view.
        if (_BindTextYes)
        {
            // Binding happens after base.Bind so the base view is bound first.
            this.BindProperty(ConfirmPopupSystem.TextYesProperty, TextYesChanged, _TextYesOnlyWhenChanged);
         }
        if (_BindTextNo)
        {
            this.BindProperty(ConfirmPopupSystem.TextNoProperty, TextNoChanged, _TextNoOnlyWhenChanged);
         }
    }
    /// <summary>
    /// Empty hook for subclasses; receives the new button text.
    /// </summary>
    public virtual void TextYesChanged(string arg1)
    {
    }
    public virtual void TextNoChanged(string arg1)
    {
    }
    public virtual void ExecuteConfirmYes()
    {
        // Yes and No are separate commands, so a handler listens for each one on its own.
        ConfirmPopupSystem.ConfirmYes.OnNext(new ConfirmYesCommand(){Sender = ConfirmPopupSystem,});
    }
    public virtual void ExecuteConfirmNo()
    {
        ConfirmPopupSystem.ConfirmNo.OnNext(new ConfirmNoCommand(){Sender = ConfirmPopupSystem,});
    }
    public virtual void ExecuteShowConfirm()
    {
        ConfirmPopupSystem.ShowConfirm.OnNext(new ShowConfirmCommand(){Sender = ConfirmPopupSystem,});
    }
    public virtual void ExecuteShowConfirm(OpenConfirmPopupCommand arg)
    {
        // Argument carries the confirm popup options to the handler.
        ConfirmPopupSystem.ShowConfirm.OnNext(new ShowConfirmCommand(){Sender = ConfirmPopupSystem,Argument = arg,});
    }
}
