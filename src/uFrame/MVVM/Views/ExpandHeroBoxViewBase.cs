/*
 * Connects an ExpandHeroBoxViewModel's six string properties (Ruby, Next, MaxBox, Current, Title,
 * Message) to Unity UI Text components and lets subclasses issue its cancel, reload and OK
 * commands. InitializeViewModel copies the inspector's strings into the model. Bind then links
 * each property to its Text when the matching _Bind toggle is on. Ruby is also subscribed to the
 * virtual RubyChanged callback, and the Execute methods publish commands with the bound model as
 * Sender.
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
    public class ExpandHeroBoxViewBase : ViewBase
    {
        /// <summary>
        /// Inspector defaults for the model. InitializeViewModel writes all six into the model
        /// unconditionally, so they replace any values the model held.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Ruby;

        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _Next;

        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _MaxBox;

        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _Current;

        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _Title;

        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _Message;
        /// <summary>
        /// Applies only to the RubyChanged subscription, not to the Ruby Text binding.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_RubyonlyWhenChanged")]
        [UFGroup("Ruby")]
        [HideInInspector]
        protected bool _RubyOnlyWhenChanged = false;

        /// <summary>
        /// FormerlySerializedAs lets Unity load values stored under the older lower-case name, so
        /// renaming these fields again needs the same attribute to keep saved references.
        /// </summary>
        [UFGroup("Ruby")]
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_Rubyinput")]
        protected Text _RubyInput;

        [UFGroup("MaxBox")]
        [SerializeField]
        [FormerlySerializedAs("_MaxBoxinput")]
        [HideInInspector]
        protected Text _MaxBoxInput;

        [SerializeField]
        [UFGroup("Current")]
        [HideInInspector]
        [FormerlySerializedAs("_Currentinput")]
        protected Text _CurrentInput;

        [HideInInspector]
        [UFGroup("Next")]
        [FormerlySerializedAs("_Nextinput")]
        [SerializeField]
        protected Text _NextInput;

        [FormerlySerializedAs("_Messageinput")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("Message")]
        protected Text _MessageInput;

        [FormerlySerializedAs("_Titleinput")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("Title")]
        protected Text _TitleInput;
        /// <summary>
        /// Each toggle gates one binding in Bind. Turning off _BindRuby removes both the callback
        /// and the Text binding for Ruby.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("Ruby")]
        public bool _BindRuby = true;
        [UFToggleGroup("MaxBox")]
        [HideInInspector]
        public bool _BindMaxBox = true;
        [HideInInspector]
        [UFToggleGroup("Current")]
        public bool _BindCurrent = true;
        [HideInInspector]
        [UFToggleGroup("Next")]
        public bool _BindNext = true;
        [HideInInspector]
        [UFToggleGroup("Message")]
        public bool _BindMessage = true;
        [HideInInspector]
        [UFToggleGroup("Title")]
        public bool _BindTitle = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// Names the model type that InitializeViewModel and ExpandHeroBox cast to.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(ExpandHeroBoxViewModel);
            }
        }

        /// <summary>
        /// Casts ViewModelObject on every access, so a model of another type makes the cast throw.
        /// </summary>
        public ExpandHeroBoxViewModel ExpandHeroBox
        {
            get
            {
                return ((ExpandHeroBoxViewModel)(ViewModelObject));
            }
        }

        /// <summary>
        /// base.InitializeViewModel runs before the six inspector values are copied in.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            ExpandHeroBoxViewModel vModel = ((ExpandHeroBoxViewModel)(model));
            vModel.Ruby = this._Ruby;
            vModel.Next = this._Next;
            vModel.MaxBox = this._MaxBox;
            vModel.Current = this._Current;
            vModel.Title = this._Title;
            vModel.Message = this._Message;
        }

        /// <summary>
        /// After base.Bind, Ruby is bound first to RubyChanged and then to _RubyInput under the
        /// same toggle. Each of the remaining five properties gets one Text binding.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindRuby)
            {
                this.BindProperty(ExpandHeroBox.RubyProperty, RubyChanged, this._RubyOnlyWhenChanged);
            }
            if (this._BindRuby)
            {
                this.BindTextToProperty(this._RubyInput, ExpandHeroBox.RubyProperty);
            }

            if (this._BindMaxBox)
            {
                this.BindTextToProperty(this._MaxBoxInput, ExpandHeroBox.MaxBoxProperty);
            }

            if (this._BindCurrent)
            {
                this.BindTextToProperty(this._CurrentInput, ExpandHeroBox.CurrentProperty);
            }
            if (this._BindNext)
            {
                this.BindTextToProperty(this._NextInput, ExpandHeroBox.NextProperty);
            }
            if (this._BindMessage)
            {
                this.BindTextToProperty(this._MessageInput, ExpandHeroBox.MessageProperty);
            }
            if (this._BindTitle)
            {
                this.BindTextToProperty(this._TitleInput, ExpandHeroBox.TitleProperty);
            }
        }

        /// <summary>
        /// An empty hook reached through the Ruby subscription. Subclasses override it to react to
        /// changes.
        /// </summary>
        public virtual void RubyChanged(string arg1)
        {
        }
        /// <summary>
        /// Each Execute method pushes a new command into the model's signal, setting Sender to that
        /// model.
        /// </summary>
        public virtual void ExecuteCancelExpandHero()
        {
            this.ExpandHeroBox.CancelExpandHero.OnNext(new CancelExpandHeroCommand() {
                        Sender = ExpandHeroBox});
        }

        public virtual void ExecuteReloadPageExpandHero()
        {
            this.ExpandHeroBox.ReloadPageExpandHero.OnNext(new ReloadPageExpandHeroCommand() {
                        Sender = ExpandHeroBox});
        }

        public virtual void ExecuteOkExpandHero()
        {
            this.ExpandHeroBox.OkExpandHero.OnNext(new OkExpandHeroCommand() {
                        Sender = ExpandHeroBox});
        }
    }
}
