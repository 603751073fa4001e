/*
 * Holds a popup's message, button labels, title, a CurrencyType and an int number as observable
 * properties, with no commands. Bind creates all six wrappers; the value accessors and
 * FillProperties depend on it and see null fields before it runs. FillProperties registers them in
 * declaration order, which differs from the field order of PopupCommonViewModelBase for the shared
 * strings.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;

public  class PopupRequestMoneyViewModelBase : ViewModel  {
        private P<string> _MessageProperty;
        private P<string> _TextNoProperty;
        /// <summary>
        /// Currency and Number are the only non-string properties. Currency is the one registered
        /// with its third flag set.
        /// </summary>
        private P<CurrencyType> _CurrencyProperty;
        private P<int> _NumberProperty;
        private P<string> _TitleProperty;
        private P<string> _TextYesProperty;


        public PopupRequestMoneyViewModelBase(string id) : base(id){}
    
        public virtual P<string> MessageProperty
        {
            get { return _MessageProperty; }
            set { _MessageProperty = value; }
        }
        public virtual P<string> TextNoProperty
        {
            get { return _TextNoProperty; }
            set { _TextNoProperty = value; }
        }
        public virtual P<CurrencyType> CurrencyProperty
        {
            get { return _CurrencyProperty; }
            set { _CurrencyProperty = value; }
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
        public virtual P<string> TextYesProperty
        {
            get { return _TextYesProperty; }
            set { _TextYesProperty = value; }
        }   
        /// <summary>
        /// Each value accessor forwards to its wrapper's Value, so reading Message before Bind
        /// dereferences a null field.
        /// </summary>
        public virtual string Message
        {
            get { return MessageProperty.Value; }
            set { MessageProperty.Value = value; }
        }
        public virtual string TextNo
        {
            get { return TextNoProperty.Value; }
            set { TextNoProperty.Value = value; }
        }
        public virtual CurrencyType Currency
        {
            get { return CurrencyProperty.Value; }
            set { CurrencyProperty.Value = value; }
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
        public virtual string TextYes
        {
            get { return TextYesProperty.Value; }
            set { TextYesProperty.Value = value; }
        }



        /// <summary>
        /// Must run before any accessor. base.Bind comes first, then the six wrappers are created
        /// with this instance as owner.
        /// </summary>
        public override void Bind()
        {
            base.Bind();

            _MessageProperty = new P<string>(this, "Message");
            _TextNoProperty = new P<string>(this, "TextNo");
            // Named Currency to match the accessor rather than the CurrencyType type name.
            _CurrencyProperty = new P<CurrencyType>(this, "Currency");
            _NumberProperty = new P<int>(this, "Number");
            _TitleProperty = new P<string>(this, "Title");
            _TextYesProperty = new P<string>(this, "TextYes");
        }




        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // No commands; this class only carries state.
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
             base.FillProperties(list);
            // Entries follow the same order as Bind and the field declarations.
            list.Add(new ViewModelPropertyInfo(_MessageProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_TextNoProperty, false , false, false ,false ));
            // The third flag is true only here, as it is for the CurrencyType property of
            // MoneyInUseViewModelBase. Every other entry passes four falses.
            list.Add(new ViewModelPropertyInfo(_CurrencyProperty, false , false, true ,false ));
            list.Add(new ViewModelPropertyInfo(_NumberProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_TextYesProperty, false , false, false ,false ));
        }






}
