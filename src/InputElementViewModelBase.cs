/*
 * Holds the observable state of a text input field (content type, value, character limit,
 * placeholder and name) plus a submit signal, for the MVVM framework to bind. Bind must run first,
 * because it creates every property wrapper and the signal. Until then the plain value accessors
 * and ExecuteSubmitInput dereference null fields. FillProperties and FillCommands then report
 * those same objects under the names given in Bind.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;

public  class InputElementViewModelBase : ViewModel  {
        /// <summary>
        /// Backing field for the content-type wrapper. It is null until Bind assigns it, and
        /// FillProperties reads it directly rather than through the virtual property.
        /// </summary>
        private P<InputField.ContentType> _ContentTypeProperty;
        private P<string> _ValueProperty;
        private P<int> _CharacterLimitProperty;
        private P<string> _PlaceHolderProperty;
        private P<string> _NameProperty;
        private Signal<SubmitInputCommand> _SubmitInput;
    
        public InputElementViewModelBase(string id) : base(id){}
    
        /// <summary>
        /// Setting this swaps the wrapper itself. The value accessor and FillProperties both read
        /// the same backing field, so they follow the swap.
        /// </summary>
        public virtual P<InputField.ContentType> ContentTypeProperty
        {
            get { return _ContentTypeProperty; }
            set { _ContentTypeProperty = value; }
        }
        public virtual P<string> ValueProperty
        {
            get { return _ValueProperty; }
            set { _ValueProperty = value; }
        }
        public virtual P<int> CharacterLimitProperty
        {
            get { return _CharacterLimitProperty; }
            set { _CharacterLimitProperty = value; }
        }
        public virtual P<string> PlaceHolderProperty
        {
            get { return _PlaceHolderProperty; }
            set { _PlaceHolderProperty = value; }
        }
        public virtual P<string> NameProperty
        {
            get { return _NameProperty; }
            set { _NameProperty = value; }
        }   
        /// <summary>
        /// Reads and writes go through the wrapper's Value, so Bind must have run. Every value
        /// accessor below follows the same pattern.
        /// </summary>
        public virtual InputField.ContentType ContentType
        {
            get { return ContentTypeProperty.Value; }
            set { ContentTypeProperty.Value = value; }
        }
        public virtual string Value
        {
            get { return ValueProperty.Value; }
            set { ValueProperty.Value = value; }
        }
        public virtual int CharacterLimit
        {
            get { return CharacterLimitProperty.Value; }
            set { CharacterLimitProperty.Value = value; }
        }
        public virtual string PlaceHolder
        {
            get { return PlaceHolderProperty.Value; }
            set { PlaceHolderProperty.Value = value; }
        }
        public virtual string Name
        {
            get { return NameProperty.Value; }
            set { NameProperty.Value = value; }
        }


        public virtual Signal<SubmitInputCommand> SubmitInput
        {
            get { return _SubmitInput; }
            set { _SubmitInput = value; }
        }  

        public override void Bind()
        {
            base.Bind();
            // Assigned through the virtual SubmitInput setter, so an override of that setter sees
            // it. The property wrappers below are written straight to their backing fields
            // instead.
            SubmitInput = new Signal<SubmitInputCommand>(this);
            
            // Each name string matches the accessor name of its property.
            _ContentTypeProperty = new P<InputField.ContentType>(this, "ContentType");
            _ValueProperty = new P<string>(this, "Value");
            _CharacterLimitProperty = new P<int>(this, "CharacterLimit");
            _PlaceHolderProperty = new P<string>(this, "PlaceHolder");
            _NameProperty = new P<string>(this, "Name");
        }

        public virtual void ExecuteSubmitInput()
        {
             // Each call pushes a fresh command object, carrying no argument, to the signal's
             // subscribers.
             SubmitInput.OnNext(new SubmitInputCommand() );
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void matches ExecuteSubmitInput taking no argument.
            list.Add(new ViewModelCommandInfo("SubmitInput", SubmitInput) { ParameterType = typeof (void)});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
             base.FillProperties(list);
            // All five properties are registered with every flag false, in the order Bind creates
            // them.
            list.Add(new ViewModelPropertyInfo(_ContentTypeProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_ValueProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_CharacterLimitProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_PlaceHolderProperty, false , false, false ,false ));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false , false, false ,false ));
        }












}
