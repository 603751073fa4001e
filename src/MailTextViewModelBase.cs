/*
 * Reactive base for the mail text view model, with two observable string collections,
 * NotificationText and TipsText, and two payload-free signals, OnShowText and OnLoadText. Bind
 * creates all four members. The ExecuteX methods publish new commands, and FillCommands and
 * FillProperties list these members for uFrame.
 */
using uFrame.MVVM;
using System.Collections.Generic;
using uFrame.Attributes;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#pragma warning disable 1591
#pragma warning disable 0465
public class MailTextViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    /// <summary>
    /// Both collections stay null until Bind. They hold strings, and FillProperties marks them with
    /// only the second flag.
    /// </summary>
    uFrame.MVVM.ViewModels.ModelCollection<string> _NotificationText;
    uFrame.MVVM.ViewModels.ModelCollection<string> _TipsText;
    uFrame.MVVM.ViewModels.Signal<OnShowTextCommand> _OnShowText;
    uFrame.MVVM.ViewModels.Signal<OnLoadTextCommand> _OnLoadText;
    #region Constructors
    public MailTextViewModelBase(string id) : base (id) {
    }
    #endregion
    #region Public Properties
        public virtual uFrame.MVVM.ViewModels.ModelCollection<string> NotificationText {
            get {
                return _NotificationText;
            }
            set {
                _NotificationText = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.ModelCollection<string> TipsText {
            get {
                return _TipsText;
            }
            set {
                _TipsText = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OnShowTextCommand> OnShowText {
            get {
                return _OnShowText;
            }
            set {
                _OnShowText = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OnLoadTextCommand> OnLoadText {
            get {
                return _OnLoadText;
            }
            set {
                _OnLoadText = value;
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Signals go through the virtual setters and collections go straight into their fields.
        /// Calling Bind again leaves anything holding the old instances detached from the new ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            OnShowText = new uFrame.MVVM.ViewModels.Signal<OnShowTextCommand>(this);
            OnLoadText = new uFrame.MVVM.ViewModels.Signal<OnLoadTextCommand>(this);
            _NotificationText = new uFrame.MVVM.ViewModels.ModelCollection<string>(this, "NotificationText");
            _TipsText = new uFrame.MVVM.ViewModels.ModelCollection<string>(this, "TipsText");
        }
        /// <summary>
        /// Method for executing the OnShowText command
        /// </summary>
        public virtual void ExecuteOnShowText() {
            // Publishes a new OnShowTextCommand. This method neither fills nor reads the text
            // collections, and calling it before Bind throws on the null signal.
            OnShowText.OnNext(new OnShowTextCommand());
        }
        /// <summary>
        /// Method for executing the OnLoadText command
        /// </summary>
        public virtual void ExecuteOnLoadText() {
            OnLoadText.OnNext(new OnLoadTextCommand());
        }
        #endregion
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnShowText", OnShowText) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnLoadText", OnLoadText) {ParameterType = typeof(void)});
        }
        /// <summary>
        /// Both string collections set only the second flag. HomePageViewModelBase.HeroList, whose
        /// items are view models, also sets the first.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NotificationText, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TipsText, false, true, false, false));
        }
}
