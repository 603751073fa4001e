/*
 * Base view for the arena battle header, connecting inspector settings and virtual handlers to an
 * ArenaBattleHeaderViewModel. InitializeViewModel copies five serialized values into the model,
 * turning the two view fields into UserInfoCommonItemViewModel references through ViewService.
 * Bind reads the model through ArenaBattleHeader, so ViewModelObject must already be set; each
 * subscription is skipped when its _Bind flag is false. The Execute methods go the other way,
 * pushing new command objects into the model's signals with the model as Sender.
 */
using System;
using UnityEngine;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.Json;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using Debug = UnityEngine.Debug;
using uFrame.Kernel;
using uFrame.Attributes;

public class ArenaBattleHeaderViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Holds a view rather than a view model. InitializeViewModel fetches that view's model for
    /// OpponentInfo, which stays null when this field is null or the fetched model is not a
    /// UserInfoCommonItemViewModel, because the `as` cast yields null.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public uFrame.MVVM.Views.ViewBase _OpponentInfo;
    
    /// <summary>
    /// Starting turn count copied into the model's NumOfTurn; HideInInspector hides it, but
    /// SerializeField still saves it with the scene.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public int _NumOfTurn;
    
    /// <summary>
    /// Takes the same path as _OpponentInfo, but feeds the model's UserInfo.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public uFrame.MVVM.Views.ViewBase _UserInfo;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public float _OpponentHP;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public float _UserHP;
    
    /// <summary>
    /// Each _Bind flag defaults to true; setting one to false makes Bind skip that single
    /// subscription, so the matching handler is never called.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("UserHP")]
    [UnityEngine.HideInInspector()]
    public bool _BindUserHP = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OpponentInfo")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpponentInfo = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OpponentHP")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpponentHP = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("NumOfTurn")]
    [UnityEngine.HideInInspector()]
    public bool _BindNumOfTurn = true;
    
    /// <summary>
    /// Gates a command binding, so it has no OnlyWhenChanged partner; only BindProperty takes that
    /// extra argument.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("OnArenaRemainTime")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnArenaRemainTime = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("UserInfo")]
    [UnityEngine.HideInInspector()]
    public bool _BindUserInfo = true;
    
    /// <summary>
    /// FormerlySerializedAs lets Unity load a value saved under _UserHPonlyWhenChanged into this
    /// field. Bind passes it as the last argument to BindProperty for UserHP.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_UserHPonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("UserHP")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _UserHPOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_OpponentInfoonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("OpponentInfo")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _OpponentInfoOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_OpponentHPonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("OpponentHP")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _OpponentHPOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_NumOfTurnonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("NumOfTurn")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _NumOfTurnOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_UserInfoonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("UserInfo")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _UserInfoOnlyWhenChanged;
    
    /// <summary>
    /// Returns the base identifier unchanged; subclasses may override it.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Names the model type this view expects; ArenaBattleHeader and InitializeViewModel cast to
    /// the same type, so all three must agree.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(ArenaBattleHeaderViewModel);
        }
    }
    
    /// <summary>
    /// A direct cast of ViewModelObject: it is null while no model is attached and throws
    /// InvalidCastException for a model of another type.
    /// </summary>
    public ArenaBattleHeaderViewModel ArenaBattleHeader {
        get {
            return ((ArenaBattleHeaderViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Runs the base first, then writes the inspector values into the model; for example,
    /// _NumOfTurn 3 and _UserHP 100 leave NumOfTurn at 3 and UserHP at 100.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        global::ArenaBattleHeaderViewModel concreteModel = ((global::ArenaBattleHeaderViewModel)(model));
        concreteModel.OpponentInfo = (this._OpponentInfo == null) ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._OpponentInfo) as global::UserInfoCommonItemViewModel;
        concreteModel.NumOfTurn = this._NumOfTurn;
        concreteModel.UserInfo = (this._UserInfo == null) ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._UserInfo) as global::UserInfoCommonItemViewModel;
        concreteModel.OpponentHP = this._OpponentHP;
        concreteModel.UserHP = this._UserHP;
    }
    
    /// <summary>
    /// Binds five properties and one command. Each property binding hands its OnlyWhenChanged flag
    /// to BindProperty.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindUserHP) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaBattleHeader.UserHPProperty, this.UserHPChanged, this._UserHPOnlyWhenChanged);
        }
        if (this._BindOpponentInfo) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaBattleHeader.OpponentInfoProperty, this.OpponentInfoChanged, this._OpponentInfoOnlyWhenChanged);
        }
        if (this._BindOpponentHP) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaBattleHeader.OpponentHPProperty, this.OpponentHPChanged, this._OpponentHPOnlyWhenChanged);
        }
        if (this._BindNumOfTurn) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaBattleHeader.NumOfTurnProperty, this.NumOfTurnChanged, this._NumOfTurnOnlyWhenChanged);
        }
        if (this._BindOnArenaRemainTime) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.ArenaBattleHeader.OnArenaRemainTime, this.OnArenaRemainTimeExecuted);
        }
        if (this._BindUserInfo) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaBattleHeader.UserInfoProperty, this.UserInfoChanged, this._UserInfoOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hooks for subclasses; because the base bodies do nothing, an override need not call
    /// them.
    /// </summary>
    public virtual void UserHPChanged(float arg1) {
    }
    
    public virtual void OpponentInfoChanged(UserInfoCommonItemViewModel arg1) {
    }
    
    public virtual void OpponentHPChanged(float arg1) {
    }
    
    public virtual void NumOfTurnChanged(int arg1) {
    }
    
    /// <summary>
    /// Called for each OnArenaRemainTime command while that binding is enabled, including commands
    /// sent by either ExecuteOnArenaRemainTime overload.
    /// </summary>
    public virtual void OnArenaRemainTimeExecuted(OnArenaRemainTimeCommand command) {
    }
    
    public virtual void UserInfoChanged(UserInfoCommonItemViewModel arg1) {
    }
    
    /// <summary>
    /// Publishes an init command with no argument; this class binds no handler to
    /// OnInitArenaHeaderModel.
    /// </summary>
    public virtual void ExecuteOnInitArenaHeaderModel() {
        this.ArenaBattleHeader.OnInitArenaHeaderModel.OnNext(new OnInitArenaHeaderModelCommand() {
                    Sender = this.ArenaBattleHeader});
    }
    
    public virtual void ExecuteOnArenaRemainTime() {
        this.ArenaBattleHeader.OnArenaRemainTime.OnNext(new OnArenaRemainTimeCommand() {
                    Sender = this.ArenaBattleHeader});
    }
    
    /// <summary>
    /// Same as the parameterless form, but Argument carries arg; the parameterless form leaves
    /// Argument at its default value.
    /// </summary>
    public virtual void ExecuteOnArenaRemainTime(string arg) {
        this.ArenaBattleHeader.OnArenaRemainTime.OnNext(new OnArenaRemainTimeCommand() {
                    Sender = this.ArenaBattleHeader,
                    Argument = arg});
    }
}
