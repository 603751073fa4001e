/*
 * Connects a Unity view component to a MailBoxConfirmViewModel and carries two strings,
 * FeatureName and RewardName, between inspector fields and the view model. InitializeViewModel
 * copies the serialized strings into the model. Bind then subscribes the two change hooks, each
 * only if its _Bind flag is set. The hooks are empty virtual methods that subclasses override to
 * react to new values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;

    public class MailBoxConfirmViewBase : ViewBase
    {
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _FeatureName;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _RewardName;
        
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the older field name loading into this
        /// field. The flag is passed on as BindProperty's third argument.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_RewardNameonlyWhenChanged")]
        [UFGroup("RewardName")]
        protected bool _RewardNameOnlyWhenChanged;
        
        [SerializeField]
        [UFGroup("FeatureName")]
        [HideInInspector]
        [FormerlySerializedAs("_FeatureNameonlyWhenChanged")]
        protected bool _FeatureNameOnlyWhenChanged;
        
        /// <summary>
        /// When cleared, Bind skips the RewardName subscription, so RewardNameChanged is never
        /// called through the binding.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("RewardName")]
        public bool _BindRewardName = true;
        
        [UFToggleGroup("FeatureName")]
        [HideInInspector]
        public bool _BindFeatureName = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof (MailBoxConfirmViewModel);
            }
        }

        /// <summary>
        /// The cast throws if ViewModelObject holds a model of another type, and Bind dereferences
        /// this getter without a null check.
        /// </summary>
        public MailBoxConfirmViewModel MailBoxConfirm
        {
            get
            {
                return (MailBoxConfirmViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Runs the base setup first, then overwrites the model's FeatureName and RewardName with
        /// the inspector values. The setters write through the model's property objects, so the
        /// model's own Bind must already have created them.
        /// </summary>
        protected override void InitializeViewModel (ViewModel model)
        {
            base.InitializeViewModel(model);
            MailBoxConfirmViewModel viewModelTyped = (MailBoxConfirmViewModel)model;
            viewModelTyped.FeatureName = this._FeatureName;
            viewModelTyped.RewardName = this._RewardName;
        }
        
        public override void Bind()
        {
            base.Bind();
            if ((this._BindRewardName == true))
            {
                this.BindProperty<string>(MailBoxConfirm.RewardNameProperty, RewardNameChanged, this._RewardNameOnlyWhenChanged);
            }
            if ((this._BindFeatureName == true))
            {
                this.BindProperty<string>(MailBoxConfirm.FeatureNameProperty, FeatureNameChanged, this._FeatureNameOnlyWhenChanged);
            }
        }

        public virtual void RewardNameChanged(string arg1)
        {
        }

        public virtual void FeatureNameChanged(string arg1)
        {
        }
    }
