/*
 * View model base for a popup that slides in and out, holding five reactive properties and seven
 * command signals. Every P and Signal field stays null until Bind runs, which creates the signals
 * and then the properties with this model as owner. FillCommands and FillProperties then list them
 * by name. Two properties hold Action callbacks, so the handlers for finishing a move in or out
 * are passed around as data. The value wrappers read and write through the P objects, so using
 * them before Bind throws NullReferenceException.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;

public class CastleRushTopPopupViewModelBase : ViewModel {
    
    /// <summary>
    /// Backing fields for the reactive properties. Each is replaced with a new instance every time
    /// Bind runs.
    /// </summary>
    private P<int> _CurrentIndexProperty;
    private P<bool> _IsMoveInProperty;
    private P<System.Action> _MoveOutSuccessProperty;
    private P<System.Action> _MoveInSuccessProperty;
    private P<HeroAnimationViewModel> _HeroAnimProperty;
    
    /// <summary>
    /// Signal fields, created in Bind. A setter can swap one out, and FillCommands lists whatever
    /// instance is current when it runs.
    /// </summary>
    private Signal<MoveInCommand> _MoveIn;
    private Signal<CancelCommand> _Cancel;
    private Signal<CallbackCommand> _Callback;
    private Signal<CloseCommand> _Close;
    private Signal<OpenCastleRushCommand> _OpenCastleRush;
    private Signal<InitPopupCommonCommand> _InitPopupCommon;
    private Signal<MoveOutCommand> _MoveOut;

    public CastleRushTopPopupViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Setting this replaces the whole reactive property object, whereas CurrentIndex only writes
    /// its Value.
    /// </summary>
    public virtual P<int> CurrentIndexProperty {
        get {
            return _CurrentIndexProperty;
        }
        set {
            _CurrentIndexProperty = value;
        }
    }
    
    public virtual P<bool> IsMoveInProperty {
        get {
            return _IsMoveInProperty;
        }
        set {
            _IsMoveInProperty = value;
        }
    }
    
    public virtual P<System.Action> MoveOutSuccessProperty {
        get {
            return _MoveOutSuccessProperty;
        }
        set {
            _MoveOutSuccessProperty = value;
        }
    }
    
    public virtual P<System.Action> MoveInSuccessProperty {
        get {
            return _MoveInSuccessProperty;
        }
        set {
            _MoveInSuccessProperty = value;
        }
    }
    
    public virtual P<HeroAnimationViewModel> HeroAnimProperty {
        get {
            return _HeroAnimProperty;
        }
        set {
            _HeroAnimProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes through CurrentIndexProperty, so it throws while that property is still
    /// null.
    /// </summary>
    public virtual int CurrentIndex {
        get {
            return CurrentIndexProperty.Value;
        }
        set {
            CurrentIndexProperty.Value = value;
        }
    }
    
    public virtual bool IsMoveIn {
        get {
            return IsMoveInProperty.Value;
        }
        set {
            IsMoveInProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Stores a callback as a property value, so the code that sets it and the code that invokes it
    /// share only this model, not a reference to each other.
    /// </summary>
    public virtual System.Action MoveOutSuccess {
        get {
            return MoveOutSuccessProperty.Value;
        }
        set {
            MoveOutSuccessProperty.Value = value;
        }
    }
    
    public virtual System.Action MoveInSuccess {
        get {
            return MoveInSuccessProperty.Value;
        }
        set {
            MoveInSuccessProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel HeroAnim {
        get {
            return HeroAnimProperty.Value;
        }
        set {
            HeroAnimProperty.Value = value;
        }
    }
    
    public virtual Signal<MoveInCommand> MoveIn {
        get {
            return _MoveIn;
        }
        set {
            _MoveIn = value;
        }
    }
    
    public virtual Signal<CancelCommand> Cancel {
        get {
            return _Cancel;
        }
        set {
            _Cancel = value;
        }
    }
    
    public virtual Signal<CallbackCommand> Callback {
        get {
            return _Callback;
        }
        set {
            _Callback = value;
        }
    }
    
    public virtual Signal<CloseCommand> Close {
        get {
            return _Close;
        }
        set {
            _Close = value;
        }
    }
    
    public virtual Signal<OpenCastleRushCommand> OpenCastleRush {
        get {
            return _OpenCastleRush;
        }
        set {
            _OpenCastleRush = value;
        }
    }
    
    public virtual Signal<InitPopupCommonCommand> InitPopupCommon {
        get {
            return _InitPopupCommon;
        }
        set {
            _InitPopupCommon = value;
        }
    }
    
    public virtual Signal<MoveOutCommand> MoveOut {
        get {
            return _MoveOut;
        }
        set {
            _MoveOut = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Signals are created first, each owned by this model, and they replace any instance a
        // setter stored earlier.
        this.MoveIn = new Signal<MoveInCommand>(this);;;
        this.Cancel = new Signal<CancelCommand>(this);;;
        this.Callback = new Signal<CallbackCommand>(this);;;
        this.Close = new Signal<CloseCommand>(this);;;
        this.OpenCastleRush = new Signal<OpenCastleRushCommand>(this);;;
        this.InitPopupCommon = new Signal<InitPopupCommonCommand>(this);;;
        this.MoveOut = new Signal<MoveOutCommand>(this);;;
        // Each name string matches the public wrapper property that reads this P.
        _CurrentIndexProperty = new P<int>(this, "CurrentIndex");
        _IsMoveInProperty = new P<bool>(this, "IsMoveIn");
        _MoveOutSuccessProperty = new P<System.Action>(this, "MoveOutSuccess");
        _MoveInSuccessProperty = new P<System.Action>(this, "MoveInSuccess");
        _HeroAnimProperty = new P<HeroAnimationViewModel>(this, "HeroAnim");
    }
    
    /// <summary>
    /// Publishes a new MoveInCommand with no Sender set, unlike the view-side Execute methods,
    /// which fill Sender.
    /// </summary>
    public virtual void ExecuteMoveIn() {
        MoveIn.OnNext(new MoveInCommand());
    }
    
    public virtual void ExecuteCancel() {
        Cancel.OnNext(new CancelCommand());
    }
    
    public virtual void ExecuteCallback() {
        Callback.OnNext(new CallbackCommand());
    }
    
    public virtual void ExecuteClose() {
        Close.OnNext(new CloseCommand());
    }
    
    public virtual void ExecuteOpenCastleRush() {
        OpenCastleRush.OnNext(new OpenCastleRushCommand());
    }
    
    /// <summary>
    /// This is the only command that takes an argument. The caller's InitPopupCommonCommand is
    /// published as is, which is why FillCommands records its ParameterType as that type instead of
    /// void.
    /// </summary>
    public virtual void Execute(InitPopupCommonCommand argument) {
        InitPopupCommon.OnNext(argument);
    }
    
    public virtual void ExecuteMoveOut() {
        MoveOut.OnNext(new MoveOutCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Each entry pairs a name with its current signal. ParameterType void matches the Execute
        // methods that take no argument.
        list.Add(new ViewModelCommandInfo("MoveIn", this.MoveIn) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Cancel", this.Cancel) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Callback", this.Callback) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Close", this.Close) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OpenCastleRush", this.OpenCastleRush) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("InitPopupCommon", this.InitPopupCommon) { ParameterType = typeof(InitPopupCommonCommand) });
        list.Add(new ViewModelCommandInfo("MoveOut", this.MoveOut) { ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The four value properties all use all-false flags, while HeroAnim, which holds a view
        // model, is listed with its first flag true.
        list.Add(new ViewModelPropertyInfo(_CurrentIndexProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsMoveInProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MoveOutSuccessProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MoveInSuccessProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroAnimProperty, true, false, false, false));
    }
}
