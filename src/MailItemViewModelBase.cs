/*
 * Defines a mail item view model with seven observable values and three command signals. The
 * values are two long icon values, a long expire time, feature and reward names, a
 * received-resource string and a MailItemType. Bind creates every signal and property object, and
 * the plain accessors read and write through those objects, so they throw before Bind. Each
 * Execute method publishes a new command on its signal, and ShowMailConfirmPopup carries a
 * MailItemViewModel as its Argument. FillCommands and FillProperties register all of these under
 * their string names, and Type is the one property given a different flag set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;

    
public class MailItemViewModelBase : ViewModel
{
    
        /// <summary>
        /// The seven property fields stay null until Bind, and each matching accessor dereferences
        /// its field without a check.
        /// </summary>
        private P<long> _ReciveResourceIconProperty;
        
        private P<string> _FeatureNameProperty;
        
        private P<long> _ExpireTimeProperty;
        
        private P<string> _RewardNameProperty;
        
        private P<long> _RewardIconProperty;
        
        private P<string> _ReciveResourceProperty;
        
        private P<MailItemType> _TypeProperty;
        
        private Signal<ShowMailConfirmPopupCommand> _ShowMailConfirmPopup;

        private Signal<ShowSummonTicketRewardCommand> _ShowSummonTicketReward;

        private Signal<LoadMailItemDataCommand> _LoadMailItemData;
        
        public MailItemViewModelBase (string id) : 
                base(id)
        {
        }
        
        public virtual P<long> ReciveResourceIconProperty
        {
            get
            {
                return _ReciveResourceIconProperty;
            }
            set
            {
                _ReciveResourceIconProperty = value;
            }
        }
        
        public virtual P<string> FeatureNameProperty
        {
            get
            {
                return _FeatureNameProperty;
            }
            set
            {
                _FeatureNameProperty = value;
            }
        }
        
        public virtual P<long> ExpireTimeProperty
        {
            get
            {
                return _ExpireTimeProperty;
            }
            set
            {
                _ExpireTimeProperty = value;
            }
        }
        
        public virtual P<string> RewardNameProperty
        {
            get
            {
                return _RewardNameProperty;
            }
            set
            {
                _RewardNameProperty = value;
            }
        }
        
        public virtual P<long> RewardIconProperty
        {
            get
            {
                return _RewardIconProperty;
            }
            set
            {
                _RewardIconProperty = value;
            }
        }
        
        public virtual P<string> ReciveResourceProperty
        {
            get
            {
                return _ReciveResourceProperty;
            }
            set
            {
                _ReciveResourceProperty = value;
            }
        }
        
        public virtual P<MailItemType> TypeProperty
        {
            get
            {
                return _TypeProperty;
            }
            set
            {
                _TypeProperty = value;
            }
        }

    
        /// <summary>
        /// Reads and writes the Value of ReciveResourceIconProperty, so a subclass that swaps the
        /// property object through its virtual setter changes what this accessor reaches.
        /// </summary>
        public virtual long ReciveResourceIcon
        {
            get
            {
                return this.ReciveResourceIconProperty.Value;
            }
            set
            {
                this.ReciveResourceIconProperty.Value = value;
            }
        }
        
        public virtual string FeatureName
        {
            get
            {
                return this.FeatureNameProperty.Value;
            }
            set
            {
                this.FeatureNameProperty.Value = value;
            }
        }
        
        public virtual long ExpireTime
        {
            get
            {
                return this.ExpireTimeProperty.Value;
            }
            set
            {
                this.ExpireTimeProperty.Value = value;
            }
        }
        
        public virtual string RewardName
        {
            get
            {
                return this.RewardNameProperty.Value;
            }
            set
            {
                this.RewardNameProperty.Value = value;
            }
        }
        
        public virtual long RewardIcon
        {
            get
            {
                return this.RewardIconProperty.Value;
            }
            set
            {
                this.RewardIconProperty.Value = value;
            }
        }
        
        public virtual string ReciveResource
        {
            get
            {
                return this.ReciveResourceProperty.Value;
            }
            set
            {
                this.ReciveResourceProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Its value goes through TypeProperty like the others. It is the only property here whose
        /// registration sets the third flag.
        /// </summary>
        public virtual MailItemType Type
        {
            get
            {
                return this.TypeProperty.Value;
            }
            set
            {
                this.TypeProperty.Value = value;
            }
        }


        public virtual Signal<ShowMailConfirmPopupCommand> ShowMailConfirmPopup
        {
            get
            {
                return _ShowMailConfirmPopup;
            }
            set
            {
                _ShowMailConfirmPopup = value;
            }
        }

        public virtual Signal<ShowSummonTicketRewardCommand> ShowSummonTicketReward
        {
            get
            {
                return _ShowSummonTicketReward;
            }
            set
            {
                _ShowSummonTicketReward = value;
            }
        }



        public virtual Signal<LoadMailItemDataCommand> LoadMailItemData
        {
            get
            {
                return _LoadMailItemData;
            }
            set
            {
                _LoadMailItemData = value;
            }
        }

        /// <summary>
        /// Signals are assigned through their virtual setters, but properties are written to their
        /// fields directly, so an override of a property setter is not invoked here. Each string
        /// name equals its accessor's name.
        /// </summary>
        public override void Bind ()
        {
            base.Bind();
            this.ShowMailConfirmPopup = new Signal<ShowMailConfirmPopupCommand>(this);
            this.ShowSummonTicketReward = new Signal<ShowSummonTicketRewardCommand>(this);
            this.LoadMailItemData = new Signal<LoadMailItemDataCommand>(this);
            this._ReciveResourceIconProperty = new P<long>(this, "ReciveResourceIcon");
            this._FeatureNameProperty = new P<string>(this, "FeatureName");
            this._ExpireTimeProperty = new P<long>(this, "ExpireTime");
            this._RewardNameProperty = new P<string>(this, "RewardName");
            this._RewardIconProperty = new P<long>(this, "RewardIcon");
            this._ReciveResourceProperty = new P<string>(this, "ReciveResource");
            this._TypeProperty = new P<MailItemType>(this, "Type");
        }

        /// <summary>
        /// Any MailItemViewModel, null included, is placed unchecked in Argument of a new
        /// ShowMailConfirmPopupCommand and published.
        /// </summary>
        public virtual void ExecuteShowMailConfirmPopup(MailItemViewModel argument)
        {
            this.ShowMailConfirmPopup.OnNext(new ShowMailConfirmPopupCommand() {Argument = argument});
        }

        /// <summary>
        /// A no-argument command that throws NullReferenceException if Bind has not yet created the
        /// signal.
        /// </summary>
        public virtual void ExecuteShowSummonTicketReward()
        {
            this.ShowSummonTicketReward.OnNext(new ShowSummonTicketRewardCommand());
        }

        public virtual void ExecuteLoadMailItemData()
        {
            this.LoadMailItemData.OnNext(new LoadMailItemDataCommand());
        }

        /// <summary>
        /// ShowMailConfirmPopup is registered with typeof(MailItemViewModel) to match its Execute
        /// argument. The other two take no argument, hence typeof(void).
        /// </summary>
        protected override void FillCommands (System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ShowMailConfirmPopup", this.ShowMailConfirmPopup) { ParameterType = typeof (MailItemViewModel) });
            list.Add(new ViewModelCommandInfo("ShowSummonTicketReward", this.ShowSummonTicketReward) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("LoadMailItemData", this.LoadMailItemData) { ParameterType = typeof (void) });
        }
        
        /// <summary>
        /// Every property is registered with all flags false except Type, whose third flag is set.
        /// Before Bind, each entry wraps null.
        /// </summary>
        protected override void FillProperties (System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ReciveResourceIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FeatureNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExpireTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RewardNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RewardIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ReciveResourceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
        }
}
