/*
 * Holds the reactive state and command signals of a hero-detail popup: four single-value
 * properties, three collections and eight signals. Bind creates every one of them and gives each P
 * or ModelCollection its binding name. The plain-typed accessors read and write through those
 * objects. Execute methods push a command onto the matching signal for its subscribers.
 * FillCommands and FillProperties report the same signals and properties to the framework. The
 * backing fields are only assigned in Bind, so anything that touches them needs Bind to have run.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using System;
using System.Collections.Generic;
[uFrame.Attributes.ViewModel()]
public class @PopupHeroDetailViewModelBase : uFrame.MVVM.ViewModels.@ViewModel {
        
        /// <summary>
        /// Backing objects for the reactive properties; each stays null until Bind builds it with a
        /// name string such as "CharacterVoice".
        /// </summary>
        private uFrame.MVVM.ViewModels.@P<string> _CharacterVoiceProperty;
        
        private uFrame.MVVM.ViewModels.@P<bool> _IsLockButtonProperty;
        
        private uFrame.MVVM.ViewModels.@P<HeroAnimationViewModel> _HeroAnimProperty;
        
        private uFrame.MVVM.ViewModels.@P<UserHero> _UserHeroProperty;
        
        /// <summary>
        /// The three collections are likewise created in Bind; the setters below swap whole
        /// collection objects, so anything still holding the old object keeps seeing the old
        /// contents.
        /// </summary>
        private uFrame.MVVM.ViewModels.@ModelCollection<SkillViewModel> _PassiveSkills;
        
        private uFrame.MVVM.ViewModels.@ModelCollection<SkillViewModel> _Skills;
        
        private uFrame.MVVM.ViewModels.@ModelCollection<EquipInHeroViewModel> _Equips;
        
        /// <summary>
        /// One signal per command; the Execute methods below deliver their commands only through
        /// OnNext on these signals.
        /// </summary>
        private uFrame.MVVM.ViewModels.@Signal<LockHeroCommand> _LockHero;
        
        private uFrame.MVVM.ViewModels.@Signal<OnReviewHeroCommand> _OnReviewHero;
        
        private uFrame.MVVM.ViewModels.@Signal<InitPopupCommonCommand> _InitPopupCommon;
        
        private uFrame.MVVM.ViewModels.@Signal<ClosePopupCommonCommand> _ClosePopupCommon;
        
        private uFrame.MVVM.ViewModels.@Signal<OnShowCVCommand> _OnShowCV;
        
        private uFrame.MVVM.ViewModels.@Signal<ChangeLeaderCommand> _ChangeLeader;
        
        private uFrame.MVVM.ViewModels.@Signal<ShowDescriptionCommand> _ShowDescription;
        
        private uFrame.MVVM.ViewModels.@Signal<RemoveFromDeckCommand> _RemoveFromDeck;
        
        public @PopupHeroDetailViewModelBase(System.String id) : 
                base(id) {
        }
        
        /// <summary>
        /// Exposes the raw P object so views can subscribe to changes; the plain CharacterVoice
        /// accessor below reads the same object's Value.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.@P<string> CharacterVoiceProperty {
            get {
                return this._CharacterVoiceProperty;
            }
            set {
                this._CharacterVoiceProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@P<bool> IsLockButtonProperty {
            get {
                return this._IsLockButtonProperty;
            }
            set {
                this._IsLockButtonProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@P<HeroAnimationViewModel> HeroAnimProperty {
            get {
                return this._HeroAnimProperty;
            }
            set {
                this._HeroAnimProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@P<UserHero> UserHeroProperty {
            get {
                return this._UserHeroProperty;
            }
            set {
                this._UserHeroProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through CharacterVoiceProperty.Value, so a set here reaches that P's
        /// subscribers, and both directions throw a NullReferenceException if Bind has not yet
        /// created it.
        /// </summary>
        public virtual string CharacterVoice {
            get {
                return CharacterVoiceProperty.Value;
            }
            set {
                CharacterVoiceProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Same pattern as CharacterVoice: the bool lives in IsLockButtonProperty, and setting it
        /// reaches the subscribers of that object.
        /// </summary>
        public virtual bool IsLockButton {
            get {
                return IsLockButtonProperty.Value;
            }
            set {
                IsLockButtonProperty.Value = value;
            }
        }
        
        /// <summary>
        /// HeroAnim holds a nested view model; FillProperties registers it with the first flag set,
        /// unlike the string, bool and UserHero properties.
        /// </summary>
        public virtual HeroAnimationViewModel HeroAnim {
            get {
                return HeroAnimProperty.Value;
            }
            set {
                HeroAnimProperty.Value = value;
            }
        }
        
        /// <summary>
        /// UserHero is a plain object stored inside a P, so only assigning a new object here goes
        /// through the P setter; changing fields of the current object does not.
        /// </summary>
        public virtual UserHero UserHero {
            get {
                return UserHeroProperty.Value;
            }
            set {
                UserHeroProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Unlike the P properties there is no plain-value accessor; callers work on the returned
        /// collection object directly.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.@ModelCollection<SkillViewModel> PassiveSkills {
            get {
                return this._PassiveSkills;
            }
            set {
                this._PassiveSkills = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@ModelCollection<SkillViewModel> Skills {
            get {
                return this._Skills;
            }
            set {
                this._Skills = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@ModelCollection<EquipInHeroViewModel> Equips {
            get {
                return this._Equips;
            }
            set {
                this._Equips = value;
            }
        }
        
        /// <summary>
        /// Bind overwrites each signal accessor with a new Signal owned by this view model, so a
        /// signal assigned before Bind is replaced.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.@Signal<LockHeroCommand> LockHero {
            get {
                return this._LockHero;
            }
            set {
                this._LockHero = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@Signal<OnReviewHeroCommand> OnReviewHero {
            get {
                return this._OnReviewHero;
            }
            set {
                this._OnReviewHero = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@Signal<InitPopupCommonCommand> InitPopupCommon {
            get {
                return this._InitPopupCommon;
            }
            set {
                this._InitPopupCommon = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@Signal<ClosePopupCommonCommand> ClosePopupCommon {
            get {
                return this._ClosePopupCommon;
            }
            set {
                this._ClosePopupCommon = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@Signal<OnShowCVCommand> OnShowCV {
            get {
                return this._OnShowCV;
            }
            set {
                this._OnShowCV = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@Signal<ChangeLeaderCommand> ChangeLeader {
            get {
                return this._ChangeLeader;
            }
            set {
                this._ChangeLeader = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@Signal<ShowDescriptionCommand> ShowDescription {
            get {
                return this._ShowDescription;
            }
            set {
                this._ShowDescription = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.@Signal<RemoveFromDeckCommand> RemoveFromDeck {
            get {
                return this._RemoveFromDeck;
            }
            set {
                this._RemoveFromDeck = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first so the base view model sets up its own members, then creates the
        /// eight signals and the seven property and collection objects. Each name string repeats
        /// the accessor name without the Property suffix; for example, _CharacterVoiceProperty gets
        /// "CharacterVoice".
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Each signal is constructed with this view model as its owner.
            this.LockHero = new uFrame.MVVM.ViewModels.@Signal<LockHeroCommand>(this);
            this.OnReviewHero = new uFrame.MVVM.ViewModels.@Signal<OnReviewHeroCommand>(this);
            this.InitPopupCommon = new uFrame.MVVM.ViewModels.@Signal<InitPopupCommonCommand>(this);
            this.ClosePopupCommon = new uFrame.MVVM.ViewModels.@Signal<ClosePopupCommonCommand>(this);
            this.OnShowCV = new uFrame.MVVM.ViewModels.@Signal<OnShowCVCommand>(this);
            this.ChangeLeader = new uFrame.MVVM.ViewModels.@Signal<ChangeLeaderCommand>(this);
            this.ShowDescription = new uFrame.MVVM.ViewModels.@Signal<ShowDescriptionCommand>(this);
            this.RemoveFromDeck = new uFrame.MVVM.ViewModels.@Signal<RemoveFromDeckCommand>(this);
            // New objects replace any previous ones, so values stored before a repeated Bind are
            // not carried over.
            this._CharacterVoiceProperty = new uFrame.MVVM.ViewModels.@P<string>(this, "CharacterVoice");
            this._IsLockButtonProperty = new uFrame.MVVM.ViewModels.@P<bool>(this, "IsLockButton");
            this._HeroAnimProperty = new uFrame.MVVM.ViewModels.@P<HeroAnimationViewModel>(this, "HeroAnim");
            this._UserHeroProperty = new uFrame.MVVM.ViewModels.@P<UserHero>(this, "UserHero");
            this._PassiveSkills = new uFrame.MVVM.ViewModels.@ModelCollection<SkillViewModel>(this, "PassiveSkills");
            this._Skills = new uFrame.MVVM.ViewModels.@ModelCollection<SkillViewModel>(this, "Skills");
            this._Equips = new uFrame.MVVM.ViewModels.@ModelCollection<EquipInHeroViewModel>(this, "Equips");
        }
        
        /// <summary>
        /// Takes no argument and builds a fresh OnReviewHeroCommand each time, which is why
        /// FillCommands lists this command with a void parameter type.
        /// </summary>
        public virtual void ExecuteOnReviewHero() {
            this.OnReviewHero.OnNext(new OnReviewHeroCommand());
        }
        
        /// <summary>
        /// Same as ExecuteOnReviewHero, for the OnShowCV signal.
        /// </summary>
        public virtual void ExecuteOnShowCV() {
            this.OnShowCV.OnNext(new OnShowCVCommand());
        }
        
        /// <summary>
        /// Overloads are chosen by argument type; each passes the caller's command object unchanged
        /// to its signal, so the caller must set any fields before calling.
        /// </summary>
        public virtual void Execute(LockHeroCommand argument) {
            this.LockHero.OnNext(argument);
        }
        
        public virtual void Execute(InitPopupCommonCommand argument) {
            this.InitPopupCommon.OnNext(argument);
        }
        
        public virtual void Execute(ClosePopupCommonCommand argument) {
            this.ClosePopupCommon.OnNext(argument);
        }
        
        public virtual void Execute(ChangeLeaderCommand argument) {
            this.ChangeLeader.OnNext(argument);
        }
        
        public virtual void Execute(ShowDescriptionCommand argument) {
            this.ShowDescription.OnNext(argument);
        }
        
        public virtual void Execute(RemoveFromDeckCommand argument) {
            this.RemoveFromDeck.OnNext(argument);
        }
        
        /// <summary>
        /// After the base class's commands, appends one entry per signal, pairing the name with the
        /// signal object read at call time; if this runs before Bind, those entries carry null
        /// signals.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.@ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelCommandInfo("LockHero", this.LockHero) {
                        ParameterType = typeof(LockHeroCommand)});
            // Void here matches the parameterless ExecuteOnReviewHero; the six other entries name
            // their command type because callers supply the command.
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelCommandInfo("OnReviewHero", this.OnReviewHero) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelCommandInfo("InitPopupCommon", this.InitPopupCommon) {
                        ParameterType = typeof(InitPopupCommonCommand)});
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelCommandInfo("ClosePopupCommon", this.ClosePopupCommon) {
                        ParameterType = typeof(ClosePopupCommonCommand)});
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelCommandInfo("OnShowCV", this.OnShowCV) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelCommandInfo("ChangeLeader", this.ChangeLeader) {
                        ParameterType = typeof(ChangeLeaderCommand)});
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelCommandInfo("ShowDescription", this.ShowDescription) {
                        ParameterType = typeof(ShowDescriptionCommand)});
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelCommandInfo("RemoveFromDeck", this.RemoveFromDeck) {
                        ParameterType = typeof(RemoveFromDeckCommand)});
        }
        
        /// <summary>
        /// Lists the same seven objects Bind created, each with four flags. HeroAnim, the only
        /// view-model-typed property, and the three collections set the first flag. Only the
        /// collections also set the second, and no entry sets the last two.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.@ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._CharacterVoiceProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._IsLockButtonProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._HeroAnimProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._UserHeroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._PassiveSkills, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._Skills, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.@ViewModelPropertyInfo(this._Equips, true, true, false, false));
        }
    }
