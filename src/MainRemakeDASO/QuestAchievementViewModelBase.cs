/*
 * Declares the achievement-quest view model: a collection of quest item view models plus six
 * command signals, none of which carries an argument. Bind creates the signals and the collection.
 * Each Execute method pushes a fresh command object into its matching signal. FillCommands and
 * FillProperties list those same members under fixed names. If Bind has not run, the signal and
 * collection fields are null, so Execute calls and the two listing methods depend on Bind coming
 * first.
 */
namespace MainRemakeDASO {
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;
    using UnityEngine;

    public class QuestAchievementViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Holds QuestItemViewModel children. Bind assigns this field directly rather than going
        /// through the virtual QuestItems setter.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<QuestItemViewModel> _QuestItems;
        
        private uFrame.MVVM.ViewModels.Signal<ClaimAllCommand> _ClaimAll;
        
        private uFrame.MVVM.ViewModels.Signal<LoadQuestSocialCommand> _LoadQuestSocial;
        
        private uFrame.MVVM.ViewModels.Signal<LoadQuestTrainingCommand> _LoadQuestTraining;
        
        private uFrame.MVVM.ViewModels.Signal<SetListCommand> _SetList;
        
        private uFrame.MVVM.ViewModels.Signal<LoadQuestAdventureCommand> _LoadQuestAdventure;
        
        private uFrame.MVVM.ViewModels.Signal<LoadQuestEquipCommand> _LoadQuestEquip;
        
        public QuestAchievementViewModelBase(string id) : 
                base(id) {
        }
        
        /// <summary>
        /// The property is virtual so a subclass can replace its storage. Bind writes _QuestItems
        /// itself, so an override of this setter is not run at bind time.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<QuestItemViewModel> QuestItems {
            get {
                return this._QuestItems;
            }
            set {
                this._QuestItems = value;
            }
        }
        
        /// <summary>
        /// Bind assigns every signal through its virtual setter, so an override of any signal
        /// setter does run during Bind, unlike the collection's setter.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<ClaimAllCommand> ClaimAll {
            get {
                return this._ClaimAll;
            }
            set {
                this._ClaimAll = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<LoadQuestSocialCommand> LoadQuestSocial {
            get {
                return this._LoadQuestSocial;
            }
            set {
                this._LoadQuestSocial = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<LoadQuestTrainingCommand> LoadQuestTraining {
            get {
                return this._LoadQuestTraining;
            }
            set {
                this._LoadQuestTraining = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<SetListCommand> SetList {
            get {
                return this._SetList;
            }
            set {
                this._SetList = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<LoadQuestAdventureCommand> LoadQuestAdventure {
            get {
                return this._LoadQuestAdventure;
            }
            set {
                this._LoadQuestAdventure = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<LoadQuestEquipCommand> LoadQuestEquip {
            get {
                return this._LoadQuestEquip;
            }
            set {
                this._LoadQuestEquip = value;
            }
        }
        
        public override void Bind() {
            // Base binding runs first; this class's signals and collection are created only after
            // it returns.
            base.Bind();
            // Each signal is created with this view model as its owner. A second Bind would
            // replace the existing signal objects, leaving anything subscribed to the earlier ones
            // attached to objects no longer exposed.
            this.ClaimAll = new uFrame.MVVM.ViewModels.Signal<ClaimAllCommand>(this);
            this.LoadQuestSocial = new uFrame.MVVM.ViewModels.Signal<LoadQuestSocialCommand>(this);
            this.LoadQuestTraining = new uFrame.MVVM.ViewModels.Signal<LoadQuestTrainingCommand>(this);
            this.SetList = new uFrame.MVVM.ViewModels.Signal<SetListCommand>(this);
            this.LoadQuestAdventure = new uFrame.MVVM.ViewModels.Signal<LoadQuestAdventureCommand>(this);
            this.LoadQuestEquip = new uFrame.MVVM.ViewModels.Signal<LoadQuestEquipCommand>(this);
            // The string names the collection and matches the public QuestItems property name.
            this._QuestItems = new uFrame.MVVM.ViewModels.ModelCollection<QuestItemViewModel>(this, "QuestItems");
        }
        
        /// <summary>
        /// Executes ClaimAll
        /// </summary>
        public virtual void ExecuteClaimAll() {
            // A new ClaimAllCommand is built on every call and sent to whatever is subscribed to
            // ClaimAll. If Bind has not created the signal, ClaimAll is null and this line throws
            // a NullReferenceException.
            this.ClaimAll.OnNext(new ClaimAllCommand());
        }
        
        /// <summary>
        /// Executes LoadQuestSocial
        /// </summary>
        public virtual void ExecuteLoadQuestSocial() {
            // The remaining Execute methods follow the same pattern, each with its own signal and
            // command type, and none of them carries data.
            this.LoadQuestSocial.OnNext(new LoadQuestSocialCommand());
        }
        
        /// <summary>
        /// Executes LoadQuestTraining
        /// </summary>
        public virtual void ExecuteLoadQuestTraining() {
            this.LoadQuestTraining.OnNext(new LoadQuestTrainingCommand());
        }
        
        /// <summary>
        /// Executes SetList
        /// </summary>
        public virtual void ExecuteSetList() {
            this.SetList.OnNext(new SetListCommand());
        }
        
        /// <summary>
        /// Executes LoadQuestAdventure
        /// </summary>
        public virtual void ExecuteLoadQuestAdventure() {
            this.LoadQuestAdventure.OnNext(new LoadQuestAdventureCommand());
        }
        
        /// <summary>
        /// Executes LoadQuestEquip
        /// </summary>
        public virtual void ExecuteLoadQuestEquip() {
            this.LoadQuestEquip.OnNext(new LoadQuestEquipCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            // Base entries come first, then one entry per signal under its property name.
            // ParameterType void records that the command takes no argument.
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClaimAll", this.ClaimAll) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadQuestSocial", this.LoadQuestSocial) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadQuestTraining", this.LoadQuestTraining) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SetList", this.SetList) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadQuestAdventure", this.LoadQuestAdventure) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadQuestEquip", this.LoadQuestEquip) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // This is the only property entry here. Its flags are true, true, false, false,
            // whereas every scalar property in the other view models of this namespace passes
            // false for all four.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QuestItems, true, true, false, false));
        }
    }
}
