/*
 * Defines the mail box view model's command surface: twelve signals, one per command type, plus
 * the MailItems collection of MailItemViewModel children. Bind creates every signal and the
 * collection. Each Execute method builds a new command object, sets Argument where the command
 * takes a MailItemType, and publishes it with OnNext on the matching signal. FillCommands lists
 * each signal under its name together with the parameter type its Execute method takes, and
 * FillProperties registers MailItems. The Execute methods and both registrations depend on Bind
 * having run, since the fields stay null until then.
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

    
public class MailBoxViewModelBase : ViewModel
{
    
        /// <summary>
        /// Holds the child mail item view models. It stays null until Bind creates it under the
        /// name MailItems.
        /// </summary>
        private ModelCollection<MailItemViewModel> _MailItems;
        
        /// <summary>
        /// Like every signal field here, this stays null until Bind, and its Execute method
        /// dereferences it without a check.
        /// </summary>
        private Signal<OpenRubyTabCommand> _OpenRubyTab;

        private Signal<OpenSummonTabCommand> _OpenSummonTab;

        private Signal<OpenOtherTabCommand> _OpenOtherTab;

        private Signal<ClaimAllMailCommand> _ClaimAllMail;

        private Signal<DisableNotificationCommand> _DisableNotification;

        private Signal<LoadMailItemWithTypeCommand> _LoadMailItemWithType;

        private Signal<LoadAllMailItemCommand> _LoadAllMailItem;

        private Signal<DisableButtonClaimAllCommand> _DisableButtonClaimAll;

        private Signal<EnableButtonClaimAllCommand> _EnableButtonClaimAll;

        private Signal<OpenHonorTabCommand> _OpenHonorTab;

        private Signal<OpenGoldTabCommand> _OpenGoldTab;

        private Signal<EnableNotificationCommand> _EnableNotification;
        
        public MailBoxViewModelBase (string id) : 
                base(id)
        {
        }
        
        /// <summary>
        /// The setter replaces the collection instance. FillProperties reads the field, so a
        /// registration made after a replacement reports the new instance.
        /// </summary>
        public virtual ModelCollection<MailItemViewModel> MailItems
        {
            get
            {
                return _MailItems;
            }
            set
            {
                _MailItems = value;
            }
        }
        
        /// <summary>
        /// Like every signal property in this class, this is a plain virtual get and set over its
        /// field with no change notification. Bind assigns it through this setter.
        /// </summary>
        public virtual Signal<OpenRubyTabCommand> OpenRubyTab
        {
            get
            {
                return _OpenRubyTab;
            }
            set
            {
                _OpenRubyTab = value;
            }
        }

        public virtual Signal<OpenSummonTabCommand> OpenSummonTab
        {
            get
            {
                return _OpenSummonTab;
            }
            set
            {
                _OpenSummonTab = value;
            }
        }

        public virtual Signal<OpenOtherTabCommand> OpenOtherTab
        {
            get
            {
                return _OpenOtherTab;
            }
            set
            {
                _OpenOtherTab = value;
            }
        }



        public virtual Signal<ClaimAllMailCommand> ClaimAllMail
        {
            get
            {
                return _ClaimAllMail;
            }
            set
            {
                _ClaimAllMail = value;
            }
        }



        public virtual Signal<DisableNotificationCommand> DisableNotification
        {
            get
            {
                return _DisableNotification;
            }
            set
            {
                _DisableNotification = value;
            }
        }



        public virtual Signal<LoadMailItemWithTypeCommand> LoadMailItemWithType
        {
            get
            {
                return _LoadMailItemWithType;
            }
            set
            {
                _LoadMailItemWithType = value;
            }
        }



        public virtual Signal<LoadAllMailItemCommand> LoadAllMailItem
        {
            get
            {
                return _LoadAllMailItem;
            }
            set
            {
                _LoadAllMailItem = value;
            }
        }

        

        public virtual Signal<DisableButtonClaimAllCommand> DisableButtonClaimAll
        {
            get
            {
                return _DisableButtonClaimAll;
            }
            set
            {
                _DisableButtonClaimAll = value;
            }
        }



        public virtual Signal<EnableButtonClaimAllCommand> EnableButtonClaimAll
        {
            get
            {
                return _EnableButtonClaimAll;
            }
            set
            {
                _EnableButtonClaimAll = value;
            }
        }



        public virtual Signal<OpenHonorTabCommand> OpenHonorTab
        {
            get
            {
                return _OpenHonorTab;
            }
            set
            {
                _OpenHonorTab = value;
            }
        }



        public virtual Signal<OpenGoldTabCommand> OpenGoldTab
        {
            get
            {
                return _OpenGoldTab;
            }
            set
            {
                _OpenGoldTab = value;
            }
        }



        public virtual Signal<EnableNotificationCommand> EnableNotification
        {
            get
            {
                return _EnableNotification;
            }
            set
            {
                _EnableNotification = value;
            }
        }

        /// <summary>
        /// Signals are assigned through their virtual setters, so subclass overrides of those
        /// setters run during Bind. MailItems is written to its field directly and bypasses its
        /// setter.
        /// </summary>
        public override void Bind ()
        {
            base.Bind();
            this.OpenRubyTab = new Signal<OpenRubyTabCommand>(this);
            this.OpenSummonTab = new Signal<OpenSummonTabCommand>(this);
            this.OpenOtherTab = new Signal<OpenOtherTabCommand>(this);
            this.ClaimAllMail = new Signal<ClaimAllMailCommand>(this);
            this.DisableNotification = new Signal<DisableNotificationCommand>(this);
            this.LoadMailItemWithType = new Signal<LoadMailItemWithTypeCommand>(this);
            this.LoadAllMailItem = new Signal<LoadAllMailItemCommand>(this);
            this.DisableButtonClaimAll = new Signal<DisableButtonClaimAllCommand>(this);
            this.EnableButtonClaimAll = new Signal<EnableButtonClaimAllCommand>(this);
            this.OpenHonorTab = new Signal<OpenHonorTabCommand>(this);
            this.OpenGoldTab = new Signal<OpenGoldTabCommand>(this);
            this.EnableNotification = new Signal<EnableNotificationCommand>(this);
            this._MailItems = new ModelCollection<MailItemViewModel>(this, "MailItems");
        }


        /// <summary>
        /// Creates a fresh command on each call and publishes it. It throws NullReferenceException
        /// if Bind has not yet created OpenRubyTab.
        /// </summary>
        public virtual void ExecuteOpenRubyTab ()
        {
            this.OpenRubyTab.OnNext(new OpenRubyTabCommand() );
        }

        public virtual void ExecuteOpenSummonTab ()
        {
            this.OpenSummonTab.OnNext(new OpenSummonTabCommand() );
        }

        public virtual void ExecuteOpenOtherTab ()
        {
            this.OpenOtherTab.OnNext(new OpenOtherTabCommand() );
        }

        public virtual void ExecuteClaimAllMail()
        {
            this.ClaimAllMail.OnNext(new ClaimAllMailCommand());
        }

        /// <summary>
        /// The MailItemType travels in the command's Argument property. For example, a call with
        /// some mail type publishes one DisableNotificationCommand whose Argument is that same
        /// type.
        /// </summary>
        public virtual void ExecuteDisableNotification(MailItemType argument)
        {
            this.DisableNotification.OnNext(new DisableNotificationCommand() {Argument = argument});
        }

        /// <summary>
        /// Follows the same pattern as ExecuteDisableNotification: the requested type is carried in
        /// Argument of a new LoadMailItemWithTypeCommand.
        /// </summary>
        public virtual void ExecuteLoadMailItemWithType(MailItemType argument)
        {
            this.LoadMailItemWithType.OnNext(new LoadMailItemWithTypeCommand() {Argument = argument});
        }

        public virtual void ExecuteLoadAllMailItem()
        {
            this.LoadAllMailItem.OnNext(new LoadAllMailItemCommand());
        }

        public virtual void ExecuteDisableButtonClaimAll()
        {
            this.DisableButtonClaimAll.OnNext(new DisableButtonClaimAllCommand());
        }

        public virtual void ExecuteEnableButtonClaimAll()
        {
            this.EnableButtonClaimAll.OnNext(new EnableButtonClaimAllCommand());
        }

        public virtual void ExecuteOpenHonorTab()
        {
            this.OpenHonorTab.OnNext(new OpenHonorTabCommand());
        }

        public virtual void ExecuteOpenGoldTab()
        {
            this.OpenGoldTab.OnNext(new OpenGoldTabCommand());
        }

        /// <summary>
        /// Counterpart of ExecuteDisableNotification that publishes on EnableNotification, with the
        /// type in Argument.
        /// </summary>
        public virtual void ExecuteEnableNotification(MailItemType argument)
        {
            this.EnableNotification.OnNext(new EnableNotificationCommand() {Argument = argument});
        }

        /// <summary>
        /// Each entry pairs a signal with a string name and the parameter type of its Execute
        /// method: typeof(void) for the nine argument-free commands, and typeof(MailItemType) for
        /// DisableNotification, LoadMailItemWithType and EnableNotification. Renaming a command
        /// means changing its string here as well, because nothing ties the string to the property
        /// name.
        /// </summary>
        protected override void FillCommands (System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("OpenRubyTab", this.OpenRubyTab) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("OpenSummonTab", this.OpenSummonTab) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("OpenOtherTab", this.OpenOtherTab) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("ClaimAllMail", this.ClaimAllMail) { ParameterType = typeof (void) });
            // Registered with typeof(MailItemType) to match the Argument set in
            // ExecuteDisableNotification. Changing that command's argument type requires changing
            // this entry too.
            list.Add(new ViewModelCommandInfo("DisableNotification", this.DisableNotification) { ParameterType = typeof (MailItemType) });
            list.Add(new ViewModelCommandInfo("LoadMailItemWithType", this.LoadMailItemWithType) { ParameterType = typeof (MailItemType) });
            list.Add(new ViewModelCommandInfo("LoadAllMailItem", this.LoadAllMailItem) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("DisableButtonClaimAll", this.DisableButtonClaimAll) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("EnableButtonClaimAll", this.EnableButtonClaimAll) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("OpenHonorTab", this.OpenHonorTab) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("OpenGoldTab", this.OpenGoldTab) { ParameterType = typeof (void) });
            list.Add(new ViewModelCommandInfo("EnableNotification", this.EnableNotification) { ParameterType = typeof (MailItemType) });
        }
        
        /// <summary>
        /// MailItems is registered with its first two flags true, unlike the all-false scalar
        /// properties of the other view models. Before Bind, the entry wraps null.
        /// </summary>
        protected override void FillProperties (System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_MailItems, true, true, false, false));
        }
}
