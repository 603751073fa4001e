/*
 * Holds a popup's title, two button labels and message as observable strings, plus a collection of
 * MoneyInUseViewModel entries, with no commands. Bind creates the four wrappers and the
 * collection, and the value accessors, users of Tickets and FillProperties all rely on it.
 * FillProperties registers the collection differently from the strings, with its first two flags
 * set.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;

public  class PopupMoneyUseViewModelBase : ViewModel  {
        private P<string> _TitleProperty;
        private P<string> _TextNoProperty;
        private P<string> _TextYesProperty;
        private P<string> _MessageProperty;
        /// <summary>
        /// Collection of entry view models. It is null until Bind, so adding to Tickets must wait
        /// until Bind has run.
        /// </summary>
        private ModelCollection<MoneyInUseViewModel> _Tickets;


        public PopupMoneyUseViewModelBase(string id) : base(id){}
    
        public virtual P<string> TitleProperty
        {
            get { return _TitleProperty; }
            set { _TitleProperty = value; }
        }
        public virtual P<string> TextNoProperty
        {
            get { return _TextNoProperty; }
            set { _TextNoProperty = value; }
        }
        public virtual P<string> TextYesProperty
        {
            get { return _TextYesProperty; }
            set { _TextYesProperty = value; }
        }
        public virtual P<string> MessageProperty
        {
            get { return _MessageProperty; }
            set { _MessageProperty = value; }
        }   
        public virtual string Title
        {
            get { return TitleProperty.Value; }
            set { TitleProperty.Value = value; }
        }
        public virtual string TextNo
        {
            get { return TextNoProperty.Value; }
            set { TextNoProperty.Value = value; }
        }
        public virtual string TextYes
        {
            get { return TextYesProperty.Value; }
            set { TextYesProperty.Value = value; }
        }
        public virtual string Message
        {
            get { return MessageProperty.Value; }
            set { MessageProperty.Value = value; }
        }
        /// <summary>
        /// The setter replaces the whole collection object, not its contents. FillProperties reads
        /// the backing field, so it reports the replacement.
        /// </summary>
        public virtual ModelCollection<MoneyInUseViewModel> Tickets
        {
            get { return _Tickets; }
            set { _Tickets = value; }
        }


        public override void Bind()
        {
            base.Bind();

            _TitleProperty = new P<string>(this, "Title");
            _TextNoProperty = new P<string>(this, "TextNo");
            _TextYesProperty = new P<string>(this, "TextYes");
            _MessageProperty = new P<string>(this, "Message");
            // Created with the name Tickets, matching the accessor, as the property names above
            // match theirs.
            _Tickets = new ModelCollection<MoneyInUseViewModel>(this, "Tickets");
        }




        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // No commands here; the entries carry their own SelectThisTicket signal.
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
             base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_TextNoProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_TextYesProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_MessageProperty, false , false, false ,false ));
            // This is the only entry with the first two flags true. The four strings pass all
            // flags false.
            list.Add(new ViewModelPropertyInfo(_Tickets, true , true, false ,false ));
        }






}
