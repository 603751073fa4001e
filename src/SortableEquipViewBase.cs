/*
 * Thin view over EquipView that reports EquipViewModel as its view model type and exposes it
 * through EquipInBag; its initialisation and binding only defer to the base class.
 */
using System;

public class SortableEquipViewBase : EquipView {
    public override string DefaultIdentifier {
        get {
            {
                return base.DefaultIdentifier;
            }
        }
    }

    public override Type ViewModelType {
        get {
            {
                return typeof(EquipViewModel);
            }
        }
    }

    /// <summary>
    /// Cast of ViewModelObject; null when no view model is attached.
    /// </summary>
    public EquipViewModel EquipInBag {
        get {
            {
                return ((EquipViewModel)(ViewModelObject));
            }
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }

    public override void Bind() {
        base.Bind();
    }
}
