// Replacement of the uFrame framework: bindings between a view model and the engine's UI
// controls (a button sends a command; text, toggles, input fields and sliders follow properties).
using System;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.Events;
using UnityEngine.UI;

namespace uFrame.MVVM.Bindings
{
    public static class UGUIExtensions
    {
        /// <summary>
        /// Each click sends a new command, as the view's view model's, on the signal.
        /// </summary>
        public static IDisposable BindButtonToCommand<TCommand>(this ViewBase view, Button button, Signal<TCommand> signal)
            where TCommand : ViewModelCommand, new()
        {
            UnityAction click = () => signal.OnNext(new TCommand { Sender = view.ViewModelObject });
            button.onClick.AddListener(click);
            return Remember(view, () => button.onClick.RemoveListener(click));
        }

        /// <summary>
        /// The text shows the property's value, now and after each assignment.
        /// </summary>
        public static IDisposable BindTextToProperty<T>(this ViewBase view, Text text, P<T> property)
        {
            return view.BindProperty(property, value => text.text = value == null ? string.Empty : value.ToString());
        }

        /// <summary>
        /// Two ways: the toggle shows the property, and switching it sets the property.
        /// </summary>
        public static IDisposable BindToggleToProperty(this ViewBase view, Toggle toggle, P<bool> property)
        {
            var shown = view.BindProperty(property, value => toggle.isOn = value);
            UnityAction<bool> changed = value => property.Value = value;
            toggle.onValueChanged.AddListener(changed);
            return Remember(view, () => toggle.onValueChanged.RemoveListener(changed), shown);
        }

        /// <summary>
        /// Two ways: the field shows the property, and typing sets the property.
        /// </summary>
        public static IDisposable BindInputFieldToProperty(this ViewBase view, InputField input, P<string> property)
        {
            var shown = view.BindProperty(property, value => input.text = value);
            UnityAction<string> changed = value => property.Value = value;
            input.onValueChanged.AddListener(changed);
            return Remember(view, () => input.onValueChanged.RemoveListener(changed), shown);
        }

        /// <summary>
        /// Two ways: the slider shows the property, and moving it sets the property.
        /// </summary>
        public static IDisposable BindSliderToProperty(this ViewBase view, Slider slider, P<float> property)
        {
            var shown = view.BindProperty(property, value => slider.value = value);
            UnityAction<float> changed = value => property.Value = value;
            slider.onValueChanged.AddListener(changed);
            return Remember(view, () => slider.onValueChanged.RemoveListener(changed), shown);
        }

        private static IDisposable Remember(ViewBase view, Action undo, IDisposable with = null)
        {
            var binding = new ViewModelDisposable(() =>
            {
                undo();
                if (with != null)
                {
                    with.Dispose();
                }
            });
            view.AddBinding(binding);
            return binding;
        }
    }
}
