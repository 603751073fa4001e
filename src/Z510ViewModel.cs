using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
public class Z510ViewModel : Z510ViewModelBase
    {
        public Z510ViewModel(string id) : 
                base(id) {
        }
    }
