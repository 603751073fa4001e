/*
 * Base view for MissionShowUpViewModel that connects serialized inspector values and UI to the
 * model. InitializeViewModel copies six inspector fields onto a fresh model. Bind then connects
 * each model property to a virtual empty Changed hook, the Enemies collection to child views and
 * two buttons to commands, and reacts when LoadMissionShowUp executes. A matching _Bind flag can
 * switch each of these off. Subclasses override the hooks, and the Execute methods raise the same
 * commands from code.
 */
using UnityEngine;
using System;
using UnityEngine.UI;using UnityEngine.Events;using UnityEngine.EventSystems;using System.Reflection;using uFrame.MVVM.Attributes;using UnityEngine;using uFrame.Kernel;using UniRx;using uFrame.MVVM.Bindings;using uFrame.MVVM;using uFrame.MVVM.Services;using uFrame.MVVM.ViewModels;using uFrame.MVVM.Views;
using UnityEngine.Serialization;

public class MissionShowUpViewBase : ViewBase {
#pragma warning disable

#region UFSERIALIZED
/// <summary>
/// Starting values set in the inspector and copied onto the view model by InitializeViewModel;
/// nothing else in this class reads them.
/// </summary>
[HideInInspector]
[SerializeField]
[UFGroup("View Model Properties")]
#endregion
public string _Name;
#region UFSERIALIZED
[HideInInspector]
[SerializeField]
[UFGroup("View Model Properties")]
#endregion
public int _Stamina;
#region UFSERIALIZED
[HideInInspector]
[SerializeField]
[UFGroup("View Model Properties")]
#endregion
public string _FirstClearRewardName;
#region UFSERIALIZED
[HideInInspector]
[SerializeField]
[UFGroup("View Model Properties")]
#endregion
public DifficultyType _Difficulty;
#region UFSERIALIZED
[HideInInspector]
[SerializeField]
[UFGroup("View Model Properties")]
#endregion
public int _Exp;
#region UFSERIALIZED
[HideInInspector]
[SerializeField]
[UFGroup("View Model Properties")]
#endregion
public string _Description;
#region UFSERIALIZED
/// <summary>
/// Each OnlyWhenChanged flag is passed as the last argument of its BindProperty call in Bind.
/// FormerlySerializedAs lets values saved under the listed name load into this field.
/// </summary>
[FormerlySerializedAs("_DescriptiononlyWhenChanged")]
[HideInInspector]
[SerializeField]
[UFGroup("Description")]
#endregion
protected bool _DescriptionOnlyWhenChanged;
#region UFSERIALIZED
[FormerlySerializedAs("_DifficultyonlyWhenChanged")]
[HideInInspector]
[SerializeField]
[UFGroup("Difficulty")]
#endregion
protected bool _DifficultyOnlyWhenChanged;
#region UFSERIALIZED
[FormerlySerializedAs("_ExponlyWhenChanged")]
[HideInInspector]
[SerializeField]
[UFGroup("Exp")]
#endregion
protected bool _ExpOnlyWhenChanged;
#region UFSERIALIZED
[FormerlySerializedAs("_NameonlyWhenChanged")]
[HideInInspector]
[SerializeField]
[UFGroup("Name")]
#endregion
protected bool _NameOnlyWhenChanged;
#region UFSERIALIZED
/// <summary>
/// Container and ordering flag handed to BindToViewCollection for the enemy views.
/// </summary>
[FormerlySerializedAs("_Enemiesparent")]
[HideInInspector]
[SerializeField]
[UFGroup("Enemies")]
#endregion
protected Transform _EnemiesParent;
#region UFSERIALIZED
[FormerlySerializedAs("_EnemiesviewFirst")]
[HideInInspector]
[SerializeField]
[UFGroup("Enemies")]
#endregion
protected bool _EnemiesViewFirst;
#region UFSERIALIZED
[FormerlySerializedAs("_FirstClearRewardNameonlyWhenChanged")]
[HideInInspector]
[SerializeField]
[UFGroup("FirstClearRewardName")]
#endregion
protected bool _FirstClearRewardNameOnlyWhenChanged;
#region UFSERIALIZED
[FormerlySerializedAs("_StaminaonlyWhenChanged")]
[HideInInspector]
[SerializeField]
[UFGroup("Stamina")]
#endregion
protected bool _StaminaOnlyWhenChanged;
#region UFSERIALIZED
/// <summary>
/// Buttons connected to the StartMission and BackToMap commands in Bind.
/// </summary>
[FormerlySerializedAs("_StartMissionbutton")]
[HideInInspector]
[SerializeField]
[UFGroup("StartMission")]
#endregion
protected Button _StartMissionButton;
#region UFSERIALIZED
[FormerlySerializedAs("_BackToMapbutton")]
[HideInInspector]
[SerializeField]
[UFGroup("BackToMap")]
#endregion
protected Button _BackToMapButton;
#region UFSERIALIZED
/// <summary>
/// Each _Bind flag gates one binding in Bind; when it is false, that hook or button is never
/// connected for this view.
/// </summary>
[HideInInspector]
[UFToggleGroup("Description")]
#endregion
public bool _BindDescription = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("Difficulty")]
#endregion
public bool _BindDifficulty = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("Exp")]
#endregion
public bool _BindExp = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("Name")]
#endregion
public bool _BindName = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("Enemies")]
#endregion
public bool _BindEnemies = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("FirstClearRewardName")]
#endregion
public bool _BindFirstClearRewardName = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("Stamina")]
#endregion
public bool _BindStamina = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("StartMission")]
#endregion
public bool _BindStartMission = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("BackToMap")]
#endregion
public bool _BindBackToMap = true;
#region UFSERIALIZED
[HideInInspector]
[UFToggleGroup("LoadMissionShowUp")]
#endregion
public bool _BindLoadMissionShowUp = true;
#pragma warning restore

public MissionShowUpViewBase () { }

public override string DefaultIdentifier { 
    get {
        #region UFDYNAMIC
        // Adds nothing to the base identifier.
        return base.DefaultIdentifier;
        #endregion
    } 
} 

public override Type ViewModelType { 
    get {
        #region UFDYNAMIC
        // Tells the framework which view model type this view expects.
        return typeof(MissionShowUpViewModel);
        #endregion
    } 
}

public MissionShowUpViewModel MissionShowUp {
        get {
          // Plain cast of the bound model: null while nothing is bound, and an
          // InvalidCastException if a model of another type is bound.
          return (MissionShowUpViewModel)ViewModelObject;
        }
}

#region UFDYNAMIC
protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
    // The base runs first, so the model ends up holding these six inspector values.
    base.InitializeViewModel(model);
        var viewModel = (MissionShowUpViewModel)model;
#pragma warning disable

viewModel.Name = _Name;
viewModel.Stamina = _Stamina;
viewModel.FirstClearRewardName = _FirstClearRewardName;
viewModel.Difficulty = _Difficulty;
viewModel.Exp = _Exp;
viewModel.Description = _Description;
#pragma warning restore
}
#endregion

#region UFDYNAMIC
public override void Bind () {
        // Base bindings are set up first, and each block below is skipped when its _Bind flag is
        // false.
        base.Bind();
        
        if(_BindDescription) {
            this.BindProperty(MissionShowUp.DescriptionProperty, DescriptionChanged, _DescriptionOnlyWhenChanged);
        }
        
        if(_BindDifficulty) {
            this.BindProperty(MissionShowUp.DifficultyProperty, DifficultyChanged, _DifficultyOnlyWhenChanged);
        }
        
        if(_BindExp) {
            this.BindProperty(MissionShowUp.ExpProperty, ExpChanged, _ExpOnlyWhenChanged);
        }
        
        if(_BindName) {
            this.BindProperty(MissionShowUp.NameProperty, NameChanged, _NameOnlyWhenChanged);
        }
        
        if(_BindEnemies) {
            // Views for enemy models in the collection come from EnemiesCreateView; EnemiesAdded
            // and EnemiesRemoved are told as views are added and removed, under _EnemiesParent.
            this.BindToViewCollection(MissionShowUp.Enemies, EnemiesCreateView, EnemiesAdded, EnemiesRemoved, _EnemiesParent, _EnemiesViewFirst);
        }
        
        if(_BindFirstClearRewardName) {
            this.BindProperty(MissionShowUp.FirstClearRewardNameProperty, FirstClearRewardNameChanged, _FirstClearRewardNameOnlyWhenChanged);
        }
        
        if(_BindStamina) {
            this.BindProperty(MissionShowUp.StaminaProperty, StaminaChanged, _StaminaOnlyWhenChanged);
        }
        
#pragma warning disable
        if(_BindStartMission) {
            this.BindButtonToCommand(_StartMissionButton, MissionShowUp.StartMission);
        }
#pragma warning restore

#pragma warning disable
        if(_BindBackToMap) {
            this.BindButtonToCommand(_BackToMapButton, MissionShowUp.BackToMap);
        }
#pragma warning restore

        if(_BindLoadMissionShowUp) {
            // Unlike StartMission and BackToMap, this command has no button; the view only reacts
            // after it has executed.
            this.BindCommandExecuted(MissionShowUp.LoadMissionShowUp, LoadMissionShowUpExecuted);
        }
}
#endregion

#region UFDYNAMIC
/// <summary>
/// Empty hooks for subclasses, each called through its BindProperty registration in Bind.
/// </summary>
public virtual void DescriptionChanged(string arg1) {
}
#endregion

#region UFDYNAMIC
public virtual void DifficultyChanged(DifficultyType arg1) {
}
#endregion

#region UFDYNAMIC
public virtual void ExpChanged(int arg1) {
}
#endregion

#region UFDYNAMIC
public virtual void NameChanged(string arg1) {
}
#endregion

#region UFDYNAMIC
/// <summary>
/// By default a view is created for each enemy model through the base InstantiateView overload;
/// override it to pick a prefab.
/// </summary>
public virtual ViewBase EnemiesCreateView(ViewModel viewModel) {
    return InstantiateView(viewModel);    
}
#endregion

#region UFDYNAMIC
public virtual void EnemiesAdded(ViewBase view) {
}
#endregion

#region UFDYNAMIC
public virtual void EnemiesRemoved(ViewBase view) {
}
#endregion

#region UFDYNAMIC
public virtual void FirstClearRewardNameChanged(string arg1) {
}
#endregion

#region UFDYNAMIC
public virtual void StaminaChanged(int arg1) {
}
#endregion

#region UFDYNAMIC
public virtual void LoadMissionShowUpExecuted (LoadMissionShowUpCommand command) {
}
#endregion


#region UFDYNAMIC
public virtual void ExecuteStartMission() {
// Raises the command from code with this view's model as Sender; the two Execute methods below
// follow the same pattern.
MissionShowUp.StartMission.OnNext(new StartMissionCommand() {  Sender = MissionShowUp });
}
#endregion

#region UFDYNAMIC
public virtual void ExecuteBackToMap() {
MissionShowUp.BackToMap.OnNext(new BackToMapCommand() {  Sender = MissionShowUp });
}
#endregion

#region UFDYNAMIC
public virtual void ExecuteLoadMissionShowUp() {
MissionShowUp.LoadMissionShowUp.OnNext(new LoadMissionShowUpCommand() {  Sender = MissionShowUp });
}
#endregion


}
