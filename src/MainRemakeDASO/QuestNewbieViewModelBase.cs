/*
 * Declares a quest view model with eight observable values and one argument-free LoadQuestData
 * signal. The values are current and max condition values, status, quest name, quest description
 * and three reward strings. It follows the same scheme as the quest item view model: P<T> fields
 * behind virtual ...Property accessors, plain wrappers over their Value, and objects created in
 * Bind and listed by FillCommands and FillProperties. Unlike that model it has no icon values, no
 * completion flag and no claim command. Every wrapper and the Execute method need Bind to have run
 * first.
 */
namespace MainRemakeDASO {
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel;
    using UnityEngine;

    public class QuestNewbieViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Current and max condition values are plain ints, with no check tying one to the other.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _CurrentConditionValueProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _QuestDescriptionProperty;
        
        /// <summary>
        /// RewardAllName, RewardName and RewardNum are three separate strings. None is computed
        /// from another, so each must be set on its own.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _RewardAllNameProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _MaxConditionValueProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _QuestNameProperty;
        
        private uFrame.MVVM.ViewModels.P<QuestStatus> _StatusProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _RewardNameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _RewardNumProperty;
        
        /// <summary>
        /// This is the only command. Bind assigns it through the virtual LoadQuestData setter,
        /// whereas the P fields are assigned directly.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<LoadQuestDataCommand> _LoadQuestData;
        
        public QuestNewbieViewModelBase(string id) : 
                base(id) {
        }
        
        /// <summary>
        /// Overriding an accessor changes what the matching wrapper reads and writes, because the
        /// wrappers go through these getters rather than the fields.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> CurrentConditionValueProperty {
            get {
                return this._CurrentConditionValueProperty;
            }
            set {
                this._CurrentConditionValueProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> QuestDescriptionProperty {
            get {
                return this._QuestDescriptionProperty;
            }
            set {
                this._QuestDescriptionProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> RewardAllNameProperty {
            get {
                return this._RewardAllNameProperty;
            }
            set {
                this._RewardAllNameProperty = value;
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
        
        public virtual uFrame.MVVM.ViewModels.P<string> QuestNameProperty {
            get {
                return this._QuestNameProperty;
            }
            set {
                this._QuestNameProperty = value;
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
        
        public virtual uFrame.MVVM.ViewModels.P<string> RewardNameProperty {
            get {
                return this._RewardNameProperty;
            }
            set {
                this._RewardNameProperty = value;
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
        
        /// <summary>
        /// If Bind has not run, CurrentConditionValueProperty is null and both get and set throw.
        /// The same holds for every wrapper below.
        /// </summary>
        public virtual int CurrentConditionValue {
            get {
                return CurrentConditionValueProperty.Value;
            }
            set {
                CurrentConditionValueProperty.Value = value;
            }
        }
        
        public virtual string QuestDescription {
            get {
                return QuestDescriptionProperty.Value;
            }
            set {
                QuestDescriptionProperty.Value = value;
            }
        }
        
        public virtual string RewardAllName {
            get {
                return RewardAllNameProperty.Value;
            }
            set {
                RewardAllNameProperty.Value = value;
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
        
        public virtual string QuestName {
            get {
                return QuestNameProperty.Value;
            }
            set {
                QuestNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Status is typed QuestStatus, the same type the quest item view model uses, so a value
        /// read from one can be assigned to the other directly.
        /// </summary>
        public virtual QuestStatus Status {
            get {
                return StatusProperty.Value;
            }
            set {
                StatusProperty.Value = value;
            }
        }
        
        public virtual string RewardName {
            get {
                return RewardNameProperty.Value;
            }
            set {
                RewardNameProperty.Value = value;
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
        
        public virtual uFrame.MVVM.ViewModels.Signal<LoadQuestDataCommand> LoadQuestData {
            get {
                return this._LoadQuestData;
            }
            set {
                this._LoadQuestData = value;
            }
        }
        
        public override void Bind() {
            // Base binding runs before this class creates its signal and properties.
            base.Bind();
            this.LoadQuestData = new uFrame.MVVM.ViewModels.Signal<LoadQuestDataCommand>(this);
            // Each name string equals the wrapper's name; for example, _QuestNameProperty is named
            // QuestName. Renaming a wrapper leaves this string as it was.
            this._CurrentConditionValueProperty = new uFrame.MVVM.ViewModels.P<int>(this, "CurrentConditionValue");
            this._QuestDescriptionProperty = new uFrame.MVVM.ViewModels.P<string>(this, "QuestDescription");
            this._RewardAllNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RewardAllName");
            this._MaxConditionValueProperty = new uFrame.MVVM.ViewModels.P<int>(this, "MaxConditionValue");
            this._QuestNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "QuestName");
            this._StatusProperty = new uFrame.MVVM.ViewModels.P<QuestStatus>(this, "Status");
            this._RewardNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RewardName");
            // Calling Bind again swaps in fresh P objects. Subscribers and values on the old ones
            // are not carried over.
            this._RewardNumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RewardNum");
        }
        
        /// <summary>
        /// Executes LoadQuestData
        /// </summary>
        public virtual void ExecuteLoadQuestData() {
            // Builds a new LoadQuestDataCommand on every call and sends it to LoadQuestData's
            // subscribers. The command carries no data.
            this.LoadQuestData.OnNext(new LoadQuestDataCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Registered under the same name as the property, with void because the command has no
            // argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadQuestData", this.LoadQuestData) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // There are eight entries in Bind's order, all with flags false, matching the scalar
            // properties of the quest item view model.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CurrentConditionValueProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QuestDescriptionProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RewardAllNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MaxConditionValueProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._QuestNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._StatusProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RewardNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RewardNumProperty, false, false, false, false));
        }
    }
}
