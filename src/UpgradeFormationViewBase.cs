/*
 * Base view for the upgrade popup. At initialization it copies serialized defaults into the view
 * model. In Bind it attaches the Type property, the HidePopUp command and the UpgradeInfo property
 * to overridable handlers, each switched by a _Bind toggle. Its Execute methods push commands with
 * the view model as Sender.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeFormationViewBase : uFrame.MVVM.Views.ViewBase
{
	/// <summary>
	/// Serialized but hidden starting values; InitializeViewModel copies each of them onto the view
	/// model.
	/// </summary>
	[UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _Name;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public FormationType _Type;

    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _CurrentLevel;

    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public float _ValueFront;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public float _ValueBack;

    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public float _ValueFrontNext;

    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public float _ValueBackNext;

    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Price;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public float _SuccessRate;

    /// <summary>
    /// Each toggle decides whether Bind creates its binding; all default to true.
    /// </summary>
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Type")]
    public bool _BindType = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("HidePopUp")]
    [UnityEngine.HideInInspector]
    public bool _BindHidePopUp = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("UpgradeInfo")]
    [UnityEngine.HideInInspector]
    public bool _BindUpgradeInfo = true;

    /// <summary>
    /// Passed to BindProperty as its only-when-changed flag; FormerlySerializedAs keeps data saved
    /// under the lowercase-o name.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Type")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_TypeonlyWhenChanged")]
    protected bool _TypeOnlyWhenChanged = false;

    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("UpgradeInfo")]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_UpgradeInfoonlyWhenChanged")]
    protected bool _UpgradeInfoOnlyWhenChanged = false;

	public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// Names the view model type this view expects; UpgradeFormation casts to the same type.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof (UpgradeFormationViewModel);
        }
    }

    public UpgradeFormationViewModel UpgradeFormation
    {
        get
        {
            // The cast throws if the bound view model is of another type.
            return ((UpgradeFormationViewModel) ViewModelObject);
        }
    }

    /// <summary>
    /// Base initialization runs first; then every serialized value is written over the matching
    /// view model property.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var viewModel = ((UpgradeFormationViewModel)model);
        viewModel.Name = this._Name;
        viewModel.Type = this._Type;
        viewModel.CurrentLevel = this._CurrentLevel;
        viewModel.ValueFront = this._ValueFront;
        viewModel.ValueBack = this._ValueBack;
        viewModel.ValueFrontNext = this._ValueFrontNext;
        viewModel.ValueBackNext = this._ValueBackNext;
        viewModel.Price = this._Price;
        viewModel.SuccessRate = this._SuccessRate;
    }
    
	/// <summary>
	/// Only toggled bindings are made; a disabled one leaves its handler uncalled.
	/// </summary>
	public override void Bind()
    {
        base.Bind();
        if (this._BindType)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<FormationType>(this, this.UpgradeFormation.TypeProperty, this.TypeChanged, this._TypeOnlyWhenChanged);
        }

        if (this._BindHidePopUp)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<HidePopUpCommand>(this, this.UpgradeFormation.HidePopUp, this.HidePopUpExecuted);
        }

        if (this._BindUpgradeInfo)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.UpgradeFormation.UpgradeInfoProperty, this.UpgradeInfoChanged, this._UpgradeInfoOnlyWhenChanged);
        }
    }

    public virtual void TypeChanged(FormationType arg1)
    {
    }

    public virtual void HidePopUpExecuted(HidePopUpCommand command)
    {
    }

    public virtual void UpgradeInfoChanged(string arg1)
    {
    }

    /// <summary>
    /// Each Execute method sends a new command on the view model's subject, with Sender set so
    /// controller handlers can find the view model.
    /// </summary>
    public virtual void ExecuteCloseUpgradeFormation()
    {
        this.UpgradeFormation.CloseUpgradeFormation.OnNext(new CloseUpgradeFormationCommand(){Sender = this.UpgradeFormation});
    }

    public virtual void ExecuteConfirmUpgradeFormation()
    {
        this.UpgradeFormation.ConfirmUpgradeFormation.OnNext(new ConfirmUpgradeFormationCommand(){Sender = this.UpgradeFormation});
    }

    public virtual void ExecuteHidePopUp()
    {
        this.UpgradeFormation.HidePopUp.OnNext(new HidePopUpCommand(){Sender = this.UpgradeFormation});
    }
}
