/*
 * Describes one selectable entry for the framework: a long item id, a CurrencyType, an int number,
 * a title, a message and a selection flag, each in an observable wrapper, plus a selection signal.
 * Bind creates the six wrappers and the signal, and the value accessors and
 * ExecuteSelectThisTicket depend on it having run. FillProperties and FillCommands list the same
 * objects so the framework can enumerate them.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;

public  class MoneyInUseViewModelBase : ViewModel  {
        /// <summary>
        /// Holds the 64-bit id. ItemId reads and writes through this wrapper, so assigning ItemId
        /// before Bind hits a null field.
        /// </summary>
        private P<long> _ItemIdProperty;
        private P<CurrencyType> _TypeProperty;
        private P<int> _NumberProperty;
        private P<string> _TitleProperty;
        private P<string> _MessageProperty;
        /// <summary>
        /// An ordinary bool wrapper. ExecuteSelectThisTicket only signals and does not change it.
        /// </summary>
        private P<bool> _IsSelectProperty;
        private Signal<SelectThisTicketCommand> _SelectThisTicket;
    
        public MoneyInUseViewModelBase(string id) : base(id){}
    
        public virtual P<long> ItemIdProperty
        {
            get { return _ItemIdProperty; }
            set { _ItemIdProperty = value; }
        }
        public virtual P<CurrencyType> TypeProperty
        {
            get { return _TypeProperty; }
            set { _TypeProperty = value; }
        }
        public virtual P<int> NumberProperty
        {
            get { return _NumberProperty; }
            set { _NumberProperty = value; }
        }
        public virtual P<string> TitleProperty
        {
            get { return _TitleProperty; }
            set { _TitleProperty = value; }
        }
        public virtual P<string> MessageProperty
        {
            get { return _MessageProperty; }
            set { _MessageProperty = value; }
        }
        public virtual P<bool> IsSelectProperty
        {
            get { return _IsSelectProperty; }
            set { _IsSelectProperty = value; }
        }   
        /// <summary>
        /// Each value accessor forwards to its wrapper's Value and needs Bind to have populated
        /// that wrapper.
        /// </summary>
        public virtual long ItemId
        {
            get { return ItemIdProperty.Value; }
            set { ItemIdProperty.Value = value; }
        }
        public virtual CurrencyType Type
        {
            get { return TypeProperty.Value; }
            set { TypeProperty.Value = value; }
        }
        public virtual int Number
        {
            get { return NumberProperty.Value; }
            set { NumberProperty.Value = value; }
        }
        public virtual string Title
        {
            get { return TitleProperty.Value; }
            set { TitleProperty.Value = value; }
        }
        public virtual string Message
        {
            get { return MessageProperty.Value; }
            set { MessageProperty.Value = value; }
        }
        public virtual bool IsSelect
        {
            get { return IsSelectProperty.Value; }
            set { IsSelectProperty.Value = value; }
        }


        public virtual Signal<SelectThisTicketCommand> SelectThisTicket
        {
            get { return _SelectThisTicket; }
            set { _SelectThisTicket = value; }
        }  

        public override void Bind()
        {
            base.Bind();
            // Created through the virtual setter, so an override of SelectThisTicket observes it.
            // The six properties are assigned to their fields directly.
            SelectThisTicket = new Signal<SelectThisTicketCommand>(this);
            
            _ItemIdProperty = new P<long>(this, "ItemId");
            _TypeProperty = new P<CurrencyType>(this, "Type");
            _NumberProperty = new P<int>(this, "Number");
            _TitleProperty = new P<string>(this, "Title");
            _MessageProperty = new P<string>(this, "Message");
            // The name strings match the value accessor names.
            _IsSelectProperty = new P<bool>(this, "IsSelect");
        }

        public virtual void ExecuteSelectThisTicket()
        {
             // Each call pushes a new argument-free command and leaves IsSelect and the other
             // properties unchanged.
             SelectThisTicket.OnNext(new SelectThisTicketCommand() );
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registered with a void parameter type, matching the argument-free Execute method.
            list.Add(new ViewModelCommandInfo("SelectThisTicket", SelectThisTicket) { ParameterType = typeof (void)});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
             base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ItemIdProperty, false , false, false ,false ));
            // Type is the only entry here registered with its third flag set. The other five pass
            // all four flags false.
            list.Add(new ViewModelPropertyInfo(_TypeProperty, false , false, true ,false ));
            list.Add(new ViewModelPropertyInfo(_NumberProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_MessageProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_IsSelectProperty, false , false, false ,false ));
        }



}
