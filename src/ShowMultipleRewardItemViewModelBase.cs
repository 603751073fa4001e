/*
 * Holds the observable state of one reward entry: nine values such as name, count, type, rarities
 * and icon numbers, each kept in a P<T> cell, plus one LoadRewardData signal. Bind creates every
 * cell and the signal, so the plain properties that read and write Value through those cells work
 * only after Bind has run. ExecuteLoadRewardData pushes a new, empty command into the signal.
 * FillCommands and FillProperties register that signal and the nine cells with the base ViewModel
 * in a fixed order.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class ShowMultipleRewardItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public ShowMultipleRewardItemViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
 
	        /// <summary>
	        /// Backing cell for RewardName, null until Bind assigns it. The setter on
	        /// RewardNameProperty lets a caller swap in a different cell, after which RewardName
	        /// reads and writes the new one.
	        /// </summary>
	        private uFrame.MVVM.ViewModels.P<string> _RewardNameProperty;

            public virtual uFrame.MVVM.ViewModels.P<string> RewardNameProperty {
                get {
                        return _RewardNameProperty;
                }
                set {
                        _RewardNameProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<RarityType> _HeroRarityProperty;

            public virtual uFrame.MVVM.ViewModels.P<RarityType> HeroRarityProperty {
                get {
                        return _HeroRarityProperty;
                }
                set {
                        _HeroRarityProperty = value;
                }
            }

 
	        /// <summary>
	        /// EquipIcon, RewardHeroIcon and RewardIcon are all held as long values, and nothing in
	        /// this class ties them to each other or checks their range.
	        /// </summary>
	        private uFrame.MVVM.ViewModels.P<long> _EquipIconProperty;

            public virtual uFrame.MVVM.ViewModels.P<long> EquipIconProperty {
                get {
                        return _EquipIconProperty;
                }
                set {
                        _EquipIconProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<string> _RewardNumProperty;

            public virtual uFrame.MVVM.ViewModels.P<string> RewardNumProperty {
                get {
                        return _RewardNumProperty;
                }
                set {
                        _RewardNumProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<RewardType> _RewardTypeProperty;

            public virtual uFrame.MVVM.ViewModels.P<RewardType> RewardTypeProperty {
                get {
                        return _RewardTypeProperty;
                }
                set {
                        _RewardTypeProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<HeroType> _HeroTypeProperty;

            public virtual uFrame.MVVM.ViewModels.P<HeroType> HeroTypeProperty {
                get {
                        return _HeroTypeProperty;
                }
                set {
                        _HeroTypeProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<long> _RewardHeroIconProperty;

            public virtual uFrame.MVVM.ViewModels.P<long> RewardHeroIconProperty {
                get {
                        return _RewardHeroIconProperty;
                }
                set {
                        _RewardHeroIconProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<long> _RewardIconProperty;

            public virtual uFrame.MVVM.ViewModels.P<long> RewardIconProperty {
                get {
                        return _RewardIconProperty;
                }
                set {
                        _RewardIconProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<RarityType> _EquipRarityProperty;

            public virtual uFrame.MVVM.ViewModels.P<RarityType> EquipRarityProperty {
                get {
                        return _EquipRarityProperty;
                }
                set {
                        _EquipRarityProperty = value;
                }
            }
            /// <summary>
            /// Each plain property reads or writes Value on its cell through the virtual cell
            /// getter, so a subclass that overrides that getter changes where the value lives.
            /// Before Bind the cell is null and any read or write throws NullReferenceException.
            /// </summary>
            public virtual string RewardName {
                get { return RewardNameProperty.Value; }
                set { RewardNameProperty.Value = value; }
            }
            
            public virtual RarityType HeroRarity {
                get { return HeroRarityProperty.Value; }
                set { HeroRarityProperty.Value = value; }
            }
            
            public virtual long EquipIcon {
                get { return EquipIconProperty.Value; }
                set { EquipIconProperty.Value = value; }
            }
            
            /// <summary>
            /// The count is stored as a string and is not parsed or checked here.
            /// </summary>
            public virtual string RewardNum {
                get { return RewardNumProperty.Value; }
                set { RewardNumProperty.Value = value; }
            }
            
            public virtual RewardType RewardType {
                get { return RewardTypeProperty.Value; }
                set { RewardTypeProperty.Value = value; }
            }
            
            public virtual HeroType HeroType {
                get { return HeroTypeProperty.Value; }
                set { HeroTypeProperty.Value = value; }
            }
            
            public virtual long RewardHeroIcon {
                get { return RewardHeroIconProperty.Value; }
                set { RewardHeroIconProperty.Value = value; }
            }
            
            public virtual long RewardIcon {
                get { return RewardIconProperty.Value; }
                set { RewardIconProperty.Value = value; }
            }
            
            public virtual RarityType EquipRarity {
                get { return EquipRarityProperty.Value; }
                set { EquipRarityProperty.Value = value; }
            }
	        /// <summary>
	        /// Created in Bind, so ExecuteLoadRewardData throws NullReferenceException if it is
	        /// called before then.
	        /// </summary>
	        private uFrame.MVVM.ViewModels.Signal<LoadRewardDataCommand> _LoadRewardData;

            public virtual uFrame.MVVM.ViewModels.Signal<LoadRewardDataCommand> LoadRewardData {
                get {
                        return _LoadRewardData;
                }
                set {
                        _LoadRewardData = value;
                }
            }
        #endregion
   
        /// <summary>
        /// base.Bind runs before any cell or signal is made, and the signal is created before the
        /// nine cells. Each cell gets this view model and a name string matching the property it
        /// backs, so keep the two in step when renaming.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
             // These are new instances on every call, so after a second Bind anything subscribed
             // to the old instances listens to objects this view model no longer updates.
             this.LoadRewardData = new uFrame.MVVM.ViewModels.Signal<LoadRewardDataCommand>(this);
             _RewardNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RewardName");
             _HeroRarityProperty = new uFrame.MVVM.ViewModels.P<RarityType>(this, "HeroRarity");
             _EquipIconProperty = new uFrame.MVVM.ViewModels.P<long>(this, "EquipIcon");
             _RewardNumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RewardNum");
             _RewardTypeProperty = new uFrame.MVVM.ViewModels.P<RewardType>(this, "RewardType");
             _HeroTypeProperty = new uFrame.MVVM.ViewModels.P<HeroType>(this, "HeroType");
             _RewardHeroIconProperty = new uFrame.MVVM.ViewModels.P<long>(this, "RewardHeroIcon");
             _RewardIconProperty = new uFrame.MVVM.ViewModels.P<long>(this, "RewardIcon");
             _EquipRarityProperty = new uFrame.MVVM.ViewModels.P<RarityType>(this, "EquipRarity");

        }

        /// <summary>
        /// Sends a LoadRewardDataCommand with no fields set to whatever is subscribed to
        /// LoadRewardData.
        /// </summary>
        public virtual void ExecuteLoadRewardData()
        {
            LoadRewardData.OnNext(new LoadRewardDataCommand()
                {

                });
        }
        
        /// <summary>
        /// Base entries are added first, then LoadRewardData under that exact name, with
        /// ParameterType typeof(void) because ExecuteLoadRewardData takes no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("LoadRewardData",  LoadRewardData){
                    ParameterType = typeof(void),
                   
                });
        }
        
        /// <summary>
        /// Adds one entry per cell, in declaration order, after the base entries. Each entry takes
        /// the field rather than the property, so it holds whatever cell the field has at that
        /// moment, or null if Bind has not yet run.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           list.Add(new ViewModelPropertyInfo(_RewardNameProperty, false, false, false, false));
           // HeroRarity and HeroType are the only entries here with the third flag set. The flags
           // go straight to ViewModelPropertyInfo, so changing them changes how the base framework
           // describes these properties.
           list.Add(new ViewModelPropertyInfo(_HeroRarityProperty, false, false, true, false));
           list.Add(new ViewModelPropertyInfo(_EquipIconProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_RewardNumProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_RewardTypeProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_HeroTypeProperty, false, false, true, false));
           list.Add(new ViewModelPropertyInfo(_RewardHeroIconProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_RewardIconProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_EquipRarityProperty, false, false, false, false));
        }
    }
