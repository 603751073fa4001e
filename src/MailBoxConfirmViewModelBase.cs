/*
 * Holds the two observable strings, FeatureName and RewardName, of the mail box confirm view
 * model. Bind creates both property objects, and the plain string accessors read and write through
 * them, so those accessors throw a NullReferenceException if used before Bind. FillProperties
 * registers both properties with all flags false. No commands are added beyond the base ones.
 */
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

    
public class MailBoxConfirmViewModelBase : ViewModel
{
    
        private P<string> _FeatureNameProperty;
        
        private P<string> _RewardNameProperty;
        
        public MailBoxConfirmViewModelBase (string id) : 
                base(id)
        {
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

    
        /// <summary>
        /// Reads and writes go to FeatureNameProperty.Value, so a subclass that swaps the property
        /// object through the virtual setter also changes what this accessor reaches.
        /// </summary>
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

    
        public override void Bind ()
        {
            base.Bind();
            // Bind writes the backing fields directly and bypasses any override of the virtual
            // property setters. Each string name equals its accessor's name.
            this._FeatureNameProperty = new P<string>(this, "FeatureName");
            this._RewardNameProperty = new P<string>(this, "RewardName");
        }
        
        protected override void FillCommands (System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties (System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_FeatureNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RewardNameProperty, false, false, false, false));
        }
}
