/*
 * Declares the view model for one quest entry: nine observable values and two command signals. The
 * values are current and max condition values, status, a completion flag, reward amount text, two
 * long icon values, a name and a description. Each value is a P<T> object reached through a
 * virtual ...Property accessor, with a plain wrapper property that reads and writes its Value.
 * Bind creates every signal and P object, and the wrappers, Execute methods and list-filling
 * overrides all dereference them, so Bind must have run first. ExecuteClaimReward is the one
 * command here that carries data: a bool copied into the command's Argument.
 */
namespace MainRemakeDASO {
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;
    using UnityEngine;

    public class QuestItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// CurrentConditionValue and MaxConditionValue are plain ints. Nothing here keeps current
        /// at or below max, and IsComplete is stored separately rather than derived from them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _CurrentConditionValueProperty;
        
        private uFrame.MVVM.ViewModels.P<QuestStatus> _StatusProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsCompleteProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _MaxConditionValueProperty;
        
        /// <summary>
        /// RewardNum is text, not a number, while QuestIcon and RewardIcon hold long values.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _RewardNumProperty;
        
        private uFrame.MVVM.ViewModels.P<long> _QuestIconProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _DescriptionProperty;

        private uFrame.MVVM.ViewModels.P<long> _RewardIconProperty;

        /// <summary>
        /// These are the command signals. Bind assigns them through their virtual setters, unlike
        /// the P fields, which it assigns directly.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<LoadQuestItemCommand> _LoadQuestItem;

        private uFrame.MVVM.ViewModels.Signal<ClaimRewardCommand> _ClaimReward;


        public QuestItemViewModelBase(string id) : 
                base(id) {
        }
        
        /// <summary>
        /// Each ...Property accessor is virtual, and the plain wrappers further down go through
        /// these getters, so overriding one redirects the matching wrapper too. Bind writes the
        /// backing fields directly, so an overridden setter does not see the instance Bind creates.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> CurrentConditionValueProperty {
            get {
                return this._CurrentConditionValueProperty;
            }
            set {
                this._CurrentConditionValueProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<QuestStatus> StatusProperty {
            get {
                return this._StatusProperty;
            }
            set {
                this._StatusProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsCompleteProperty {
            get {
                return this._IsCompleteProperty;
            }
            set {
                this._IsCompleteProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> MaxConditionValueProperty {
            get {
                return this._MaxConditionValueProperty;
            }
            set {
                this._MaxConditionValueProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> RewardNumProperty {
            get {
                return this._RewardNumProperty;
            }
            set {
                this._RewardNumProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<long> QuestIconProperty {
            get {
                return this._QuestIconProperty;
            }
            set {
                this._QuestIconProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty {
            get {
                return this._NameProperty;
            }
            set {
                this._NameProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<string> DescriptionProperty {
            get {
                return this._DescriptionProperty;
            }
            set {
                this._DescriptionProperty = value;
            }
        }

        public virtual uFrame.MVVM.ViewModels.P<long> RewardIconProperty
        {
            get
            {
                return this._RewardIconProperty;
            }
            set
            {
                this._RewardIconProperty = value;
            }
        }


        /// <summary>
        /// The wrappers read and write the Value of the P object. If Bind has not run, that object
        /// is null and any get or set here throws a NullReferenceException.
        /// </summary>
        public virtual int CurrentConditionValue {
            get {
                return CurrentConditionValueProperty.Value;
            }
            set {
                CurrentConditionValueProperty.Value = value;
            }
        }
        
        public virtual QuestStatus Status {
            get {
                return StatusProperty.Value;
            }
            set {
                StatusProperty.Value = value;
            }
        }
        
        /// <summary>
        /// IsComplete is independent state: setting CurrentConditionValue equal to
        /// MaxConditionValue does not change it. Code that wants the flag and the counts to agree
        /// has to set both.
        /// </summary>
        public virtual bool IsComplete {
            get {
                return IsCompleteProperty.Value;
            }
            set {
                IsCompleteProperty.Value = value;
            }
        }
        
        public virtual int MaxConditionValue {
            get {
                return MaxConditionValueProperty.Value;
            }
            set {
                MaxConditionValueProperty.Value = value;
            }
        }
        
        public virtual string RewardNum {
            get {
                return RewardNumProperty.Value;
            }
            set {
                RewardNumProperty.Value = value;
            }
        }
        
        public virtual long QuestIcon {
            get {
                return QuestIconProperty.Value;
            }
            set {
                QuestIconProperty.Value = value;
            }
        }
        
        public virtual string Name {
            get {
                return NameProperty.Value;
            }
            set {
                NameProperty.Value = value;
            }
        }
        
        public virtual string Description {
            get {
                return DescriptionProperty.Value;
            }
            set {
                DescriptionProperty.Value = value;
            }
        }

        public virtual long RewardIcon
        {
            get
            {
                return RewardIconProperty.Value;
            }
            set
            {
                RewardIconProperty.Value = value;
            }
        }


        public virtual uFrame.MVVM.ViewModels.Signal<LoadQuestItemCommand> LoadQuestItem {
            get {
                return this._LoadQuestItem;
            }
            set {
                this._LoadQuestItem = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ClaimRewardCommand> ClaimReward {
            get {
                return this._ClaimReward;
            }
            set {
                this._ClaimReward = value;
            }
        }
        
        public override void Bind() {
            // Base binding runs first, then the two signals, then the nine P objects. Each P is
            // named with its wrapper property's name without the Property suffix.
            base.Bind();
            this.LoadQuestItem = new uFrame.MVVM.ViewModels.Signal<LoadQuestItemCommand>(this);
            this.ClaimReward = new uFrame.MVVM.ViewModels.Signal<ClaimRewardCommand>(this);
            // Creating a new P replaces the previous one. A second Bind would leave the earlier
            // values and subscribers behind on the old object.
            this._CurrentConditionValueProperty = new uFrame.MVVM.ViewModels.P<int>(this, "CurrentConditionValue");
            this._StatusProperty = new uFrame.MVVM.ViewModels.P<QuestStatus>(this, "Status");
            this._IsCompleteProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsComplete");
            this._MaxConditionValueProperty = new uFrame.MVVM.ViewModels.P<int>(this, "MaxConditionValue");
            this._RewardNumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RewardNum");
            this._QuestIconProperty = new uFrame.MVVM.ViewModels.P<long>(this, "QuestIcon");
            this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            this._DescriptionProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Description");
            this._RewardIconProperty = new uFrame.MVVM.ViewModels.P<long>(this, "RewardIcon");
        }
        
        /// <summary>
        /// Executes LoadQuestItem
        /// </summary>
        public virtual void ExecuteLoadQuestItem() {
            // Sends a fresh, empty LoadQuestItemCommand through LoadQuestItem, and throws if Bind
            // has not created the signal.
            this.LoadQuestItem.OnNext(new LoadQuestItemCommand());
        }
        
        /// <summary>
        /// Executes ClaimReward
        /// </summary>
        public virtual void ExecuteClaimReward(bool argument) {
            // The bool is carried in the command's Argument property. For example,
            // ExecuteClaimReward(true) emits a ClaimRewardCommand whose Argument is true. What the
            // flag means is left to whatever subscribes to ClaimReward.
            this.ClaimReward.OnNext(new ClaimRewardCommand() {
                        Argument = argument});
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // LoadQuestItem takes no argument, hence void. ClaimReward is registered with bool to
            // match the Argument its command carries.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadQuestItem", this.LoadQuestItem) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClaimReward", this.ClaimReward) {
                        ParameterType = typeof(bool)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // There are nine entries, in the same order Bind creates the P objects, each with all
            // four flags false. This differs from the QuestItems collection entry in the
            // achievement view model.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CurrentConditionValueProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._StatusProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsCompleteProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MaxConditionValueProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RewardNumProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QuestIconProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._DescriptionProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RewardIconProperty, false, false, false, false));
        }
    }
}
