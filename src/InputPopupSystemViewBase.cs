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

public partial class InputPopupSystemViewBase : PopupSystemView
{
    #region Inspector Fields
    /// <summary>
    /// Inspector default copied into the model's Data in InitializeViewModel.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _Data;
    [UFToggleGroup("Data")]
    [HideInInspector]
    public bool _BindData = true;
    [UFGroup("Data")]
    [SerializeField]
    [FormerlySerializedAs("_DataonlyWhenChanged")]
    [HideInInspector]
    protected bool _DataOnlyWhenChanged;
    /// <summary>
    /// Toggle governs only the SubmitInputExecuted callback, not the sending of the command.
    /// </summary>
    [UFToggleGroup("SubmitInput")]
    [HideInInspector]
    public bool _BindSubmitInput = true;
    #endregion

    /// <summary>
    /// Default identifier for the InputPopupSystem screen.  This screen can be identified by this unqiue identifier.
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
            return typeof (InputPopupSystemViewModel);
        }
    }
    /// <summary>
    /// The ViewModel which this View is controlling
    /// </summary>
    public InputPopupSystemViewModel InputPopupSystem
    {
        get
        {
            return (InputPopupSystemViewModel)ViewModelObject;
        }
    }
    /// <summary>
    /// A ViewModel is being set on the view, allow the view to set any additional properties on the ViewModel before it's bound.
    /// </summary>
    /// <param name="model">The ViewModel that was just created, or assigned to the View</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var concreteModel = (InputPopupSystemViewModel)model;
        // Overwrites the model's Data before Bind runs, so DataChanged sees this value first
        // unless only-when-changed is set.
        concreteModel.Data = _Data;
    }
    /// <summary>
    /// Called when the View is being bound to its ViewModel.  You should bind all of the View's behaviors here.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindData)
        {
            // OnlyWhenChanged skips the initial callback at bind time.
            this.BindProperty(InputPopupSystem.DataProperty, DataChanged, _DataOnlyWhenChanged);
         }
        if (_BindSubmitInput)
        {
            // Calls SubmitInputExecuted after the command has executed, not before.
            this.BindCommandExecuted(InputPopupSystem.SubmitInput, SubmitInputExecuted);
         }
    }
    public virtual void DataChanged(string arg1)
    {
    }
    /// <summary>
    /// Empty hook for subclasses, run after each SubmitInput.
    /// </summary>
    public virtual void SubmitInputExecuted(SubmitInputCommand command)
    {
    }
    public virtual void ExecuteShowInput()
    {
        InputPopupSystem.ShowInput.OnNext(new ShowInputCommand(){Sender = InputPopupSystem,});
    }
    public virtual void ExecuteLoadDefaultData()
    {
        InputPopupSystem.LoadDefaultData.OnNext(new LoadDefaultDataCommand(){Sender = InputPopupSystem,});
    }
    public virtual void ExecuteSubmitInput()
    {
        // Sends SubmitInput with no argument; the input is read from the model's Data.
        InputPopupSystem.SubmitInput.OnNext(new SubmitInputCommand(){Sender = InputPopupSystem,});
    }
    public virtual void ExecuteShowInput(OpenInputPopupCommand arg)
    {
        // Argument holds the options used to open the input popup.
        InputPopupSystem.ShowInput.OnNext(new ShowInputCommand(){Sender = InputPopupSystem,Argument = arg,});
    }
}
