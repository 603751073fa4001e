/*
 * Connects a GachaPackViewModel to this view: InitializeViewModel copies the inspector's UserGacha
 * into the model, and Bind subscribes the virtual UserGachaChanged hook to that property when
 * _BindUserGacha is on. ExecuteSelectGachaPack publishes the SelectGachaPack command with the
 * model as Sender.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using System;
using UnityEngine;
using UnityEngine.Serialization;


namespace uFrame.MVVM.Views
{
    public class GachaPackButtonViewBase : ViewBase
    {
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public UserGacha _UserGacha;
        [HideInInspector]
        [SerializeField]
        [UFGroup("UserGacha")]
        [FormerlySerializedAs("_UserGachaonlyWhenChanged")]
        protected bool _UserGachaOnlyWhenChanged = false;
        [UFToggleGroup("UserGacha")]
        [HideInInspector]
        public bool _BindUserGacha = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// The model type is GachaPackViewModel, which is the type that GachaPack and
        /// InitializeViewModel cast to.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(GachaPackViewModel);
            }
        }

        public GachaPackViewModel GachaPack
        {
            get
            {
                return ((GachaPackViewModel)(ViewModelObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            GachaPackViewModel vModel = ((GachaPackViewModel)(model));
            // An unassigned inspector field writes null into the model.
            vModel.UserGacha = this._UserGacha;
        }

        public override void Bind()
        {
            base.Bind();
            if (this._BindUserGacha)
            {
                this.BindProperty(GachaPack.UserGachaProperty, UserGachaChanged, this._UserGachaOnlyWhenChanged);
            }
        }

        /// <summary>
        /// An empty hook for subclasses, reached only while _BindUserGacha was true at Bind time.
        /// </summary>
        public virtual void UserGachaChanged(UserGacha arg1)
        {
        }
        public virtual void ExecuteSelectGachaPack()
        {
            this.GachaPack.SelectGachaPack.OnNext(new SelectGachaPackCommand() {
                        Sender = GachaPack});
        }
    }
}
