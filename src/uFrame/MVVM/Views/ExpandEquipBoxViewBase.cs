/*
 * Connects an ExpandEquipBoxViewModel's four string properties (Current, MaxBox, Next, Ruby) to
 * Unity UI Text components and lets subclasses issue its three commands. InitializeViewModel
 * copies the values entered in the inspector into the model. Bind then links each property to its
 * Text when the matching _Bind toggle is on. Ruby also drives the virtual RubyChanged callback,
 * and the Execute methods publish commands whose Sender is the bound view model.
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
    public class ExpandEquipBoxViewBase : ViewBase
    {
        /// <summary>
        /// Inspector defaults for the view model. InitializeViewModel copies all four strings into
        /// the model whatever their content.
        /// </summary>
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _Current;

        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _MaxBox;

        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Next;

        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Ruby;
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the older lower-case field name when
        /// scenes or prefabs load.
        /// </summary>
        [UFGroup("Next")]
        [FormerlySerializedAs("_Nextinput")]
        [SerializeField]
        [HideInInspector]
        protected Text _NextInput;

        /// <summary>
        /// Passed to BindProperty for the RubyChanged subscription only. The Text binding on Ruby
        /// does not use it.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_RubyonlyWhenChanged")]
        [UFGroup("Ruby")]
        protected bool _RubyOnlyWhenChanged = false;

        [FormerlySerializedAs("_Currentinput")]
        [UFGroup("Current")]
        [SerializeField]
        [HideInInspector]
        protected Text _CurrentInput;

        [UFGroup("Ruby")]
        [SerializeField]
        [FormerlySerializedAs("_Rubyinput")]
        [HideInInspector]
        protected Text _RubyInput;

        [FormerlySerializedAs("_MaxBoxinput")]
        [UFGroup("MaxBox")]
        [SerializeField]
        [HideInInspector]
        protected Text _MaxBoxInput;
        /// <summary>
        /// Each toggle gates one binding in Bind, except _BindRuby, which gates both the
        /// RubyChanged callback and the Ruby Text.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("Next")]
        public bool _BindNext = true;
        [HideInInspector]
        [UFToggleGroup("Ruby")]
        public bool _BindRuby = true;
        [UFToggleGroup("Current")]
        [HideInInspector]
        public bool _BindCurrent = true;
        [HideInInspector]
        [UFToggleGroup("MaxBox")]
        public bool _BindMaxBox = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// Names the model type that the casts in InitializeViewModel and ExpandEquipBox expect.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(ExpandEquipBoxViewModel);
            }
        }

        /// <summary>
        /// Casts ViewModelObject on every access, so a model of another type makes the cast throw.
        /// </summary>
        public ExpandEquipBoxViewModel ExpandEquipBox
        {
            get
            {
                return ((ExpandEquipBoxViewModel)(ViewModelObject));
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            ExpandEquipBoxViewModel vModel = ((ExpandEquipBoxViewModel)(model));
            vModel.Current = this._Current;
            vModel.MaxBox = this._MaxBox;
            vModel.Next = this._Next;
            vModel.Ruby = this._Ruby;
        }

        /// <summary>
        /// base.Bind runs first. Ruby is bound twice under the same toggle, once to RubyChanged and
        /// once to _RubyInput, and the other three properties each get one Text binding.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindNext)
            {
                this.BindTextToProperty(this._NextInput, ExpandEquipBox.NextProperty);
            }
            if (this._BindRuby)
            {
                this.BindProperty(ExpandEquipBox.RubyProperty, RubyChanged, this._RubyOnlyWhenChanged);
            }
            if (this._BindCurrent)
            {
                this.BindTextToProperty(this._CurrentInput, ExpandEquipBox.CurrentProperty);
            }
            if (this._BindRuby)
            {
                this.BindTextToProperty(this._RubyInput, ExpandEquipBox.RubyProperty);
            }

            if (this._BindMaxBox)
            {
                this.BindTextToProperty(this._MaxBoxInput, ExpandEquipBox.MaxBoxProperty);
            }
        }

        /// <summary>
        /// An empty hook reached through the Ruby subscription. Subclasses override it to react to
        /// new values.
        /// </summary>
        public virtual void RubyChanged(string arg1)
        {
        }
        /// <summary>
        /// Each Execute method sends a new command that carries this view's model as Sender.
        /// </summary>
        public virtual void ExecuteCancelExpandEquip()
        {
            this.ExpandEquipBox.CancelExpandEquip.OnNext(new CancelExpandEquipCommand() {
                        Sender = ExpandEquipBox});
        }

        public virtual void ExecuteReloadPageExpandEquip()
        {
            this.ExpandEquipBox.ReloadPageExpandEquip.OnNext(new ReloadPageExpandEquipCommand() {
                        Sender = ExpandEquipBox});
        }

        public virtual void ExecuteOkExpandEquip()
        {
            this.ExpandEquipBox.OkExpandEquip.OnNext(new OkExpandEquipCommand() {
                        Sender = ExpandEquipBox});
        }
    }
}
