/*
 * Connects an edit-profile popup to its view model. When the model is initialized, the
 * inspector-set _Text is copied into the model's Text. Bind then links the InputField to
 * TextProperty if _BindText is on. Both InitializeViewModel and Bind run their base versions
 * first.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

public class EditProfilePopupViewBase : ViewBase
    {
        [HideInInspector]
		[SerializeField]
		[UFGroup("View Model Properties")]
		public string _Text;

        /// <summary>
        /// Lets scenes saved with a field named _Textinput still load their reference into this
        /// field.
        /// </summary>
        [SerializeField]
        [UFGroup("Text")]
        [FormerlySerializedAs("_Textinput")]
		[HideInInspector]
		protected InputField _TextInput;

        [UFToggleGroup("Text")]
        [HideInInspector]
        public bool _BindText = true;

        
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType
        {
            get { return typeof(EditProfilePopupViewModel); }
        }

        public EditProfilePopupViewModel EditProfilePopup
        {
            // A null ViewModelObject casts to null; any other view model type throws
            // InvalidCastException.
            get { return (EditProfilePopupViewModel)ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var vm = (EditProfilePopupViewModel)model;

            vm.Text = _Text;
		}

        public override void Bind()
        {
            base.Bind();

            // Skipped when _BindText is unchecked, which leaves the input field unconnected to
            // TextProperty.
            if (_BindText) this.BindInputFieldToProperty(_TextInput, EditProfilePopup.TextProperty);
		}
    }
