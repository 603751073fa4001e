/*
 * Binds a result popup to its BattleResultShowUpViewModel. Two inspector strings seed the Name and
 * Description properties, and a button sends the OkResult command. Two Text components show the
 * name and description, and a child view is built under a parent transform for each entry in
 * RewardItems. Each binding is skipped when its _Bind flag is false. ExecuteShowRewards can send
 * ShowRewards, but Bind never hooks that command to anything.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using System.ComponentModel;
using UnityEngine.Serialization;

public class BattleResultShowUpViewBase : ViewBase {
    
    /// <summary>
    /// Copied into the view model's Name and Description by InitializeViewModel, before Bind
    /// attaches the Text components.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public string _Name;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public string _Description;
    
    /// <summary>
    /// Clicking this button sends OkResult through BindButtonToCommand, but only when _BindOkResult
    /// is true.
    /// </summary>
    [UFGroup("OkResult")]
    [FormerlySerializedAs("_OkResultbutton")]
    [SerializeField]
    [HideInInspector]
    protected Button _OkResultButton;
    
    [FormerlySerializedAs("_Nameinput")]
    [HideInInspector]
    [SerializeField]
    [UFGroup("Name")]
    protected Text _NameInput;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("Description")]
    [FormerlySerializedAs("_Descriptioninput")]
    protected Text _DescriptionInput;
    
    /// <summary>
    /// New reward item views are placed under this transform. _RewardItemsViewFirst is passed along
    /// with it as the final argument of BindToViewCollection.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("RewardItems")]
    [FormerlySerializedAs("_RewardItemsparent")]
    protected Transform _RewardItemsParent;
    
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_RewardItemsviewFirst")]
    [UFGroup("RewardItems")]
    protected bool _RewardItemsViewFirst;
    
    [UFToggleGroup("OkResult")]
    [HideInInspector]
    public bool _BindOkResult = true;
    
    [UFToggleGroup("Name")]
    [HideInInspector]
    public bool _BindName = true;
    
    [UFToggleGroup("Description")]
    [HideInInspector]
    public bool _BindDescription = true;
    
    [UFToggleGroup("RewardItems")]
    [HideInInspector]
    public bool _BindRewardItems = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(BattleResultShowUpViewModel);
        }
    }
    
    public BattleResultShowUpViewModel BattleResultShowUp {
        get {
            return ((BattleResultShowUpViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((BattleResultShowUpViewModel)(model));
        vm.Name = _Name;
        vm.Description = _Description;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindOkResult) {
            this.BindButtonToCommand<OkResultCommand>(_OkResultButton, BattleResultShowUp.OkResult);
        }
        if (_BindName) {
            // Shows the view model's Name in _NameInput. The next binding does the same for
            // Description.
            this.BindTextToProperty(_NameInput, BattleResultShowUp.NameProperty);
        }
        if (_BindDescription) {
            this.BindTextToProperty(_DescriptionInput, BattleResultShowUp.DescriptionProperty);
        }
        if (_BindRewardItems) {
            // Wires RewardItems to RewardItemsCreateView, which makes the child view, and to the
            // Added and Removed hooks. The hooks are empty here for subclasses to fill.
            this.BindToViewCollection<RewardViewModel>(BattleResultShowUp.RewardItems, RewardItemsCreateView, RewardItemsAdded, RewardItemsRemoved, _RewardItemsParent, _RewardItemsViewFirst);
        }
    }
    
    #region View Methods
    
    public virtual ViewBase RewardItemsCreateView(ViewModel viewModel) {
        // By default creates a view for each RewardViewModel through InstantiateView. Overriding
        // this changes how each reward entry is shown.
        return InstantiateView(viewModel);
    }

    public virtual void RewardItemsAdded(ViewBase view) {
    }

    public virtual void RewardItemsRemoved(ViewBase view) {
    }
    #endregion

    public virtual void ExecuteOkResult() {
        BattleResultShowUp.OkResult.OnNext(new OkResultCommand() {
            Sender = BattleResultShowUp ,
        });
    }
    
    /// <summary>
    /// Sends ShowRewards with the popup's model as Sender. Bind has no handler for this command.
    /// </summary>
    public virtual void ExecuteShowRewards() {
        BattleResultShowUp.ShowRewards.OnNext(new ShowRewardsCommand() {
            Sender = BattleResultShowUp ,
        });
    }
}
