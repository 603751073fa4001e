/*
 * Reactive base for the home page view model, with an observable HeroList collection of
 * HeroAnimationViewModel items and three payload-free signals: OnHomeOpenMailbox, OnLoadHero and
 * OnHomeOpenGacha. Bind creates all four members, and the ExecuteX methods push new command
 * instances into the signals. FillCommands and FillProperties then register these members with
 * uFrame by name.
 */
using uFrame.MVVM;
using System.Collections.Generic;
using uFrame.Attributes;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#pragma warning disable 1591
#pragma warning disable 0465
public class HomePageViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    /// <summary>
    /// Null until Bind. FillProperties registers it with the first two flags set, whereas
    /// MailTextViewModelBase's string collections set only the second.
    /// </summary>
    uFrame.MVVM.ViewModels.ModelCollection<HeroAnimationViewModel> _HeroList;
    uFrame.MVVM.ViewModels.Signal<OnHomeOpenMailboxCommand> _OnHomeOpenMailbox;
    uFrame.MVVM.ViewModels.Signal<OnLoadHeroCommand> _OnLoadHero;
    uFrame.MVVM.ViewModels.Signal<OnHomeOpenGachaCommand> _OnHomeOpenGacha;
    #region Constructors
    public HomePageViewModelBase(string id) : base (id) {
    }
    #endregion
    #region Public Properties
        public virtual uFrame.MVVM.ViewModels.ModelCollection<HeroAnimationViewModel> HeroList {
            get {
                return _HeroList;
            }
            set {
                _HeroList = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OnHomeOpenMailboxCommand> OnHomeOpenMailbox {
            get {
                return _OnHomeOpenMailbox;
            }
            set {
                _OnHomeOpenMailbox = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OnLoadHeroCommand> OnLoadHero {
            get {
                return _OnLoadHero;
            }
            set {
                _OnLoadHero = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OnHomeOpenGachaCommand> OnHomeOpenGacha {
            get {
                return _OnHomeOpenGacha;
            }
            set {
                _OnHomeOpenGacha = value;
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Runs base.Bind, then creates the signals through their virtual setters and writes the
        /// collection directly into its field. A second Bind swaps in new, separate instances.
        /// </summary>
        public override void Bind() {
            base.Bind();
            OnHomeOpenMailbox = new uFrame.MVVM.ViewModels.Signal<OnHomeOpenMailboxCommand>(this);
            OnLoadHero = new uFrame.MVVM.ViewModels.Signal<OnLoadHeroCommand>(this);
            OnHomeOpenGacha = new uFrame.MVVM.ViewModels.Signal<OnHomeOpenGachaCommand>(this);
            _HeroList = new uFrame.MVVM.ViewModels.ModelCollection<HeroAnimationViewModel>(this, "HeroList");
        }
        /// <summary>
        /// Method for executing the OnHomeOpenMailbox command
        /// </summary>
        public virtual void ExecuteOnHomeOpenMailbox() {
            // Each call publishes a fresh command object. Calling it before Bind dereferences a
            // null signal.
            OnHomeOpenMailbox.OnNext(new OnHomeOpenMailboxCommand());
        }
        /// <summary>
        /// Method for executing the OnLoadHero command
        /// </summary>
        public virtual void ExecuteOnLoadHero() {
            OnLoadHero.OnNext(new OnLoadHeroCommand());
        }
        /// <summary>
        /// Method for executing the OnHomeOpenGacha command
        /// </summary>
        public virtual void ExecuteOnHomeOpenGacha() {
            OnHomeOpenGacha.OnNext(new OnHomeOpenGachaCommand());
        }
        #endregion
        /// <summary>
        /// Appends three entries after the base ones, all declaring typeof(void) as their
        /// parameter. The names are literals that match the signal property names.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnHomeOpenMailbox", OnHomeOpenMailbox) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnLoadHero", OnLoadHero) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnHomeOpenGacha", OnHomeOpenGacha) {ParameterType = typeof(void)});
        }
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HeroList, true, true, false, false));
        }
}
