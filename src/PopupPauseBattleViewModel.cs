/*
 * View model for the battle pause popup, exposing three command signals (ok quit, continue quit,
 * cancel quit) and a state value naming a popup button. The base class creates the signals in
 * Bind, the Execute methods publish a new command on them, and FillCommands lists them by name for
 * the framework. Before Bind runs the signal properties are null, so an Execute call at that point
 * throws NullReferenceException.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public partial class PopupPauseBattleViewModel : PopupPauseBattleViewModelBase {

    public PopupPauseBattleViewModel(string id) : 
            base(id) {
    }

    /// <summary>
    /// Plain auto-property with no change notification, and FillProperties adds no entry for it, so
    /// views cannot bind to it as a property.
    /// </summary>
    public ButtonPopupPauseBattle ButtonPopupPauseBattleState { get; set; }

    public enum ButtonPopupPauseBattle {
        Back,
        Ok,
        OkContinue
    };
}

public partial class PopupPauseBattleViewModelBase : ViewModel {

	/// <summary>
	/// Backing fields for the command signals; they stay null until Bind assigns them or a caller
	/// uses a property setter.
	/// </summary>
	private uFrame.MVVM.ViewModels.Signal<OkQuitCommand> _OkQuit;

	private uFrame.MVVM.ViewModels.Signal<ContinueQuitCommand> _ContinueQuit;

	private uFrame.MVVM.ViewModels.Signal<CancelQuitCommand> _CancelQuit;

    public PopupPauseBattleViewModelBase(string id) : 
            base(id) {
    }

    public virtual uFrame.MVVM.ViewModels.Signal<OkQuitCommand> OkQuit {
        get {
            return _OkQuit;
        }
        set {
            _OkQuit = value;
        }
    }

    public virtual uFrame.MVVM.ViewModels.Signal<ContinueQuitCommand> ContinueQuit {
        get {
            return _ContinueQuit;
        }
        set {
            _ContinueQuit = value;
        }
    }

    public virtual uFrame.MVVM.ViewModels.Signal<CancelQuitCommand> CancelQuit {
        get {
            return _CancelQuit;
        }
        set {
            _CancelQuit = value;
        }
    }

    /// <summary>
    /// The signals are built here rather than in the constructor, each receiving this view model as
    /// its owner.
    /// </summary>
    public override void Bind() {
        base.Bind();
        OkQuit = new uFrame.MVVM.ViewModels.Signal<OkQuitCommand>(this);
        ContinueQuit = new uFrame.MVVM.ViewModels.Signal<ContinueQuitCommand>(this);
        CancelQuit = new uFrame.MVVM.ViewModels.Signal<CancelQuitCommand>(this);
    }

    /// <summary>
    /// These commands are sent with no Sender set; handlers that need the source view model cannot
    /// read it from the command.
    /// </summary>
    public virtual void ExecuteOkQuit() {
        OkQuit.OnNext(new OkQuitCommand());
    }

    public virtual void ExecuteContinueQuit() {
        ContinueQuit.OnNext(new ContinueQuitCommand());
    }

    public virtual void ExecuteCancelQuit() {
        CancelQuit.OnNext(new CancelQuitCommand());
    }

    /// <summary>
    /// Each entry pairs a command name with the signal's current value, so the list only holds live
    /// signals if Bind has already run; ParameterType void marks each command as taking no
    /// argument.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OkQuit",OkQuit) {
                ParameterType = typeof(void),
        });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ContinueQuit",ContinueQuit) {
                ParameterType = typeof(void),
        });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("CancelQuit",CancelQuit) {
                ParameterType = typeof(void),
        });
    }

    /// <summary>
    /// Adds no entries of its own, so only the base class's properties are reported.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
