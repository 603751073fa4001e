// Replacement of the uFrame framework: the descriptions of a view model's properties and commands
// that its FillProperties and FillCommands list.
using System;

namespace uFrame.MVVM.ViewModels
{
    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed = false)
        {
            Property = property;
            IsElementProperty = isElementProperty;
            IsCollectionProperty = isCollectionProperty;
            IsEnum = isEnum;
            IsComputed = isComputed;
        }

        public IObservableProperty Property { get; private set; }
        public bool IsElementProperty { get; private set; }
        public bool IsCollectionProperty { get; private set; }
        public bool IsEnum { get; private set; }
        public bool IsComputed { get; private set; }
    }

    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, ISignal signal)
        {
            Name = name;
            Signal = signal;
        }

        public string Name { get; private set; }
        public ISignal Signal { get; private set; }
        public Type ParameterType { get; set; }
    }
}
