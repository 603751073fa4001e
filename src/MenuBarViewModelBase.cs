/*
 * Reactive base for the menu bar view model, with one observable bool, IsOpenMenu, and eight
 * command signals. ToggleMenu carries a bool argument, while the seven OpenXMenu signals carry
 * none. Bind has to run before any accessor or ExecuteX call, because it creates every wrapper and
 * signal. Executing a command only publishes it to subscribers, and this class never writes
 * IsOpenMenu itself, so any change to that value has to come from a caller or a subscriber.
 */
using uFrame.MVVM;
using System.Collections.Generic;
using uFrame.Attributes;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#pragma warning disable 1591
#pragma warning disable 0465
public class MenuBarViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    /// <summary>
    /// Backing wrapper for IsOpenMenu. It stays null until Bind, and FillProperties reads it
    /// directly.
    /// </summary>
    uFrame.MVVM.ViewModels.P<bool> _IsOpenMenuProperty;
    /// <summary>
    /// Signal fields created by Bind through the virtual setters. The seven OpenXMenu signals share
    /// one shape and differ only in their command type.
    /// </summary>
    uFrame.MVVM.ViewModels.Signal<ToggleMenuCommand> _ToggleMenu;
    uFrame.MVVM.ViewModels.Signal<OpenGuildMenuCommand> _OpenGuildMenu;
    uFrame.MVVM.ViewModels.Signal<OpenHeroMenuCommand> _OpenHeroMenu;
    uFrame.MVVM.ViewModels.Signal<OpenQuestMenuCommand> _OpenQuestMenu;
    uFrame.MVVM.ViewModels.Signal<OpenSocialMenuCommand> _OpenSocialMenu;
    uFrame.MVVM.ViewModels.Signal<OpenAdventureMenuCommand> _OpenAdventureMenu;
    uFrame.MVVM.ViewModels.Signal<OpenChallengeMenuCommand> _OpenChallengeMenu;
    uFrame.MVVM.ViewModels.Signal<OpenEquipMenuCommand> _OpenEquipMenu;
    #region Constructors
    public MenuBarViewModelBase(string id) : base (id) {
    }
    #endregion
    #region Public Properties
        /// <summary>
        /// Replacing the wrapper does not carry over existing holders: code that already has the
        /// previous P&lt;bool&gt; keeps reading and writing that one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<bool> IsOpenMenuProperty {
            get {
                return _IsOpenMenuProperty;
            }
            set {
                _IsOpenMenuProperty = value;
            }
        }
        /// <summary>
        /// Reads and writes IsOpenMenuProperty.Value. It throws NullReferenceException before Bind
        /// unless the wrapper accessor is overridden.
        /// </summary>
        public virtual bool IsOpenMenu {
            get {
                return IsOpenMenuProperty.Value;
            }
            set {
                IsOpenMenuProperty.Value = value;;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<ToggleMenuCommand> ToggleMenu {
            get {
                return _ToggleMenu;
            }
            set {
                _ToggleMenu = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OpenGuildMenuCommand> OpenGuildMenu {
            get {
                return _OpenGuildMenu;
            }
            set {
                _OpenGuildMenu = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OpenHeroMenuCommand> OpenHeroMenu {
            get {
                return _OpenHeroMenu;
            }
            set {
                _OpenHeroMenu = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OpenQuestMenuCommand> OpenQuestMenu {
            get {
                return _OpenQuestMenu;
            }
            set {
                _OpenQuestMenu = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OpenSocialMenuCommand> OpenSocialMenu {
            get {
                return _OpenSocialMenu;
            }
            set {
                _OpenSocialMenu = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OpenAdventureMenuCommand> OpenAdventureMenu {
            get {
                return _OpenAdventureMenu;
            }
            set {
                _OpenAdventureMenu = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OpenChallengeMenuCommand> OpenChallengeMenu {
            get {
                return _OpenChallengeMenu;
            }
            set {
                _OpenChallengeMenu = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<OpenEquipMenuCommand> OpenEquipMenu {
            get {
                return _OpenEquipMenu;
            }
            set {
                _OpenEquipMenu = value;
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Calls base.Bind, then builds the eight signals and the IsOpenMenu wrapper. A repeat call
        /// swaps in new instances and leaves earlier holders on the old ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            ToggleMenu = new uFrame.MVVM.ViewModels.Signal<ToggleMenuCommand>(this);
            OpenGuildMenu = new uFrame.MVVM.ViewModels.Signal<OpenGuildMenuCommand>(this);
            OpenHeroMenu = new uFrame.MVVM.ViewModels.Signal<OpenHeroMenuCommand>(this);
            OpenQuestMenu = new uFrame.MVVM.ViewModels.Signal<OpenQuestMenuCommand>(this);
            OpenSocialMenu = new uFrame.MVVM.ViewModels.Signal<OpenSocialMenuCommand>(this);
            OpenAdventureMenu = new uFrame.MVVM.ViewModels.Signal<OpenAdventureMenuCommand>(this);
            OpenChallengeMenu = new uFrame.MVVM.ViewModels.Signal<OpenChallengeMenuCommand>(this);
            OpenEquipMenu = new uFrame.MVVM.ViewModels.Signal<OpenEquipMenuCommand>(this);
            // The name string "IsOpenMenu" equals the plain accessor name.
            _IsOpenMenuProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsOpenMenu");
        }
        /// <summary>
        /// Method for executing the ToggleMenu command
        /// </summary>
        public virtual void ExecuteToggleMenu(bool argument) {
            // Copies the bool into ToggleMenuCommand.Argument and publishes it. For example,
            // ExecuteToggleMenu(true) emits one command with Argument set to true and leaves
            // IsOpenMenu unchanged.
            ToggleMenu.OnNext(new ToggleMenuCommand(){Argument = argument});
        }
        /// <summary>
        /// Method for executing the OpenGuildMenu command
        /// </summary>
        public virtual void ExecuteOpenGuildMenu() {
            // Publishes a fresh OpenGuildMenuCommand. Each OpenXMenu method below does the same
            // for its own signal, and each throws if Bind has not run.
            OpenGuildMenu.OnNext(new OpenGuildMenuCommand());
        }
        /// <summary>
        /// Method for executing the OpenHeroMenu command
        /// </summary>
        public virtual void ExecuteOpenHeroMenu() {
            OpenHeroMenu.OnNext(new OpenHeroMenuCommand());
        }
        /// <summary>
        /// Method for executing the OpenQuestMenu command
        /// </summary>
        public virtual void ExecuteOpenQuestMenu() {
            OpenQuestMenu.OnNext(new OpenQuestMenuCommand());
        }
        /// <summary>
        /// Method for executing the OpenSocialMenu command
        /// </summary>
        public virtual void ExecuteOpenSocialMenu() {
            OpenSocialMenu.OnNext(new OpenSocialMenuCommand());
        }
        /// <summary>
        /// Method for executing the OpenAdventureMenu command
        /// </summary>
        public virtual void ExecuteOpenAdventureMenu() {
            OpenAdventureMenu.OnNext(new OpenAdventureMenuCommand());
        }
        /// <summary>
        /// Method for executing the OpenChallengeMenu command
        /// </summary>
        public virtual void ExecuteOpenChallengeMenu() {
            OpenChallengeMenu.OnNext(new OpenChallengeMenuCommand());
        }
        /// <summary>
        /// Method for executing the OpenEquipMenu command
        /// </summary>
        public virtual void ExecuteOpenEquipMenu() {
            OpenEquipMenu.OnNext(new OpenEquipMenuCommand());
        }
        #endregion
        /// <summary>
        /// Appends eight entries after the base ones. ToggleMenu alone declares typeof(bool),
        /// matching its argument, and the rest declare typeof(void). The names are literals, not
        /// derived from the properties.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ToggleMenu", ToggleMenu) {ParameterType = typeof(bool)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenGuildMenu", OpenGuildMenu) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenHeroMenu", OpenHeroMenu) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenQuestMenu", OpenQuestMenu) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenSocialMenu", OpenSocialMenu) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenAdventureMenu", OpenAdventureMenu) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenChallengeMenu", OpenChallengeMenu) {ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenEquipMenu", OpenEquipMenu) {ParameterType = typeof(void)});
        }
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // IsOpenMenu is a plain bool value, so all four flags are false.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsOpenMenuProperty, false, false, false, false));
        }
}
