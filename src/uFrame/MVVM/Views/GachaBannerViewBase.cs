/*
 * Connects a GachaBannerViewModel to Unity UI: a button fires the model's OpenThisBanner command,
 * and changes to its Banner property reach the virtual BannerChanged hook. InitializeViewModel
 * copies the inspector's banner into the model before Bind runs, and each binding depends on its
 * _Bind toggle.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;


namespace uFrame.MVVM.Views
{
    public class GachaBannerViewBase : ViewBase
    {
        /// <summary>
        /// Copied into the model by InitializeViewModel, so an unassigned field replaces the
        /// model's banner with null.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public MasterGachaBanner _Banner;
        /// <summary>
        /// FormerlySerializedAs keeps the reference saved under the older field name.
        /// </summary>
        [FormerlySerializedAs("_OpenThisBannerbutton")]
        [HideInInspector]
        [UFGroup("OpenThisBanner")]
        [SerializeField]
        protected Button _OpenThisBannerButton;

        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_BanneronlyWhenChanged")]
        [UFGroup("Banner")]
        protected bool _BannerOnlyWhenChanged = false;
        [HideInInspector]
        [UFToggleGroup("OpenThisBanner")]
        public bool _BindOpenThisBanner = true;
        [HideInInspector]
        [UFToggleGroup("Banner")]
        public bool _BindBanner = true;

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
                return typeof(GachaBannerViewModel);
            }
        }

        public GachaBannerViewModel GachaBanner
        {
            get
            {
                return ((GachaBannerViewModel)(ViewModelObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            GachaBannerViewModel vModel = ((GachaBannerViewModel)(model));
            vModel.Banner = this._Banner;
        }

        /// <summary>
        /// base.Bind runs first. The button binding and the Banner subscription are independent and
        /// can each be turned off.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindOpenThisBanner)
            {
                this.BindButtonToCommand(this._OpenThisBannerButton, GachaBanner.OpenThisBanner);
            }
            if (this._BindBanner)
            {
                this.BindProperty(GachaBanner.BannerProperty, BannerChanged, this._BannerOnlyWhenChanged);
            }
        }

        /// <summary>
        /// An empty hook reached through the Banner subscription, which subclasses override.
        /// </summary>
        public virtual void BannerChanged(MasterGachaBanner arg1)
        {
        }
        /// <summary>
        /// Sends OpenThisBanner without the button, carrying the model as Sender.
        /// </summary>
        public virtual void ExecuteOpenThisBanner()
        {
            this.GachaBanner.OpenThisBanner.OnNext(new OpenThisBannerCommand() {
                        Sender = GachaBanner});
        }
    }
}
