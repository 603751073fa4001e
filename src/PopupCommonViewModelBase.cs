/*
 * Holds a popup's title, message and two button labels as observable string properties, with no
 * commands. Bind creates the four wrappers, and the value accessors and FillProperties depend on
 * them; before Bind they are null. The framework learns about the properties through
 * FillProperties, in the same order Bind creates them.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;

public  class PopupCommonViewModelBase : ViewModel  {
        private P<string> _TitleProperty;
        private P<string> _MessageProperty;
        private P<string> _TextYesProperty;
        private P<string> _TextNoProperty;


        public PopupCommonViewModelBase(string id) : base(id){}
    
        /// <summary>
        /// Replacing this wrapper changes what Title and FillProperties read, since both use the
        /// backing field.
        /// </summary>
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
        public virtual P<string> TextYesProperty
        {
            get { return _TextYesProperty; }
            set { _TextYesProperty = value; }
        }
        public virtual P<string> TextNoProperty
        {
            get { return _TextNoProperty; }
            set { _TextNoProperty = value; }
        }   
        /// <summary>
        /// The getter and setter go through TitleProperty.Value, so they need Bind to have run.
        /// Message, TextYes and TextNo work the same way.
        /// </summary>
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
        public virtual string TextYes
        {
            get { return TextYesProperty.Value; }
            set { TextYesProperty.Value = value; }
        }
        public virtual string TextNo
        {
            get { return TextNoProperty.Value; }
            set { TextNoProperty.Value = value; }
        }



        public override void Bind()
        {
            base.Bind();

            // The name strings match the value accessor names.
            _TitleProperty = new P<string>(this, "Title");
            _MessageProperty = new P<string>(this, "Message");
            _TextYesProperty = new P<string>(this, "TextYes");
            _TextNoProperty = new P<string>(this, "TextNo");
        }




        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // No commands are added, only whatever the base class registers.
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
             base.FillProperties(list);
            // Every entry passes all four flags false.
            list.Add(new ViewModelPropertyInfo(_TitleProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_MessageProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_TextYesProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_TextNoProperty, false , false, false ,false ));
        }






}
