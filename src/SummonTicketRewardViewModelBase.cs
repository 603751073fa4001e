/*
 * Defines a summon ticket reward view model with a long RewardIcon, a string Type and one
 * ShowReward command. Bind creates the signal and both property objects. The RewardIcon and Type
 * accessors read and write through those objects, so they throw before Bind. ExecuteShowReward
 * publishes a new ShowRewardCommand, and FillCommands and FillProperties register the command and
 * both properties under their names.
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

    
public class SummonTicketRewardViewModelBase : ViewModel
{
    
        private P<long> _RewardIconProperty;
        
        private P<string> _TypeProperty;
        
        private Signal<ShowRewardCommand> _ShowReward;

        public SummonTicketRewardViewModelBase (string id) : 
                base(id)
        {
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
        
        public virtual P<string> TypeProperty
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
        
        /// <summary>
        /// Type here is a string, unlike the MailItemType-typed Type of the mail item view model,
        /// so it is registered with all flags false.
        /// </summary>
        public virtual string Type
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


        public virtual Signal<ShowRewardCommand> ShowReward
        {
            get
            {
                return _ShowReward;
            }
            set
            {
                _ShowReward = value;
            }
        }

    
        /// <summary>
        /// The signal is assigned through its virtual setter, while the two properties are written
        /// to their fields directly, which bypasses any override of their setters.
        /// </summary>
        public override void Bind ()
        {
            base.Bind();
            this.ShowReward = new Signal<ShowRewardCommand>(this);
            this._RewardIconProperty = new P<long>(this, "RewardIcon");
            this._TypeProperty = new P<string>(this, "Type");
        }

        /// <summary>
        /// Publishes a new argument-free ShowRewardCommand. It throws NullReferenceException if
        /// Bind has not yet created ShowReward.
        /// </summary>
        public virtual void ExecuteShowReward()
        {
            this.ShowReward.OnNext(new ShowRewardCommand());
        }

        protected override void FillCommands (System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ShowReward", this.ShowReward) { ParameterType = typeof (void) });
        }
        
        /// <summary>
        /// Both properties are registered with all flags false. Before Bind, each entry wraps null.
        /// </summary>
        protected override void FillProperties (System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_RewardIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
        }
}
