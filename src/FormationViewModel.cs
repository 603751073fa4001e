/*
 * Concrete formation view model: it supplies the description text that the base class recomputes
 * from its six dependents, and sets Selected from a deck's formation id. The UserFormation value
 * accessor reads _UserFormationProperty, which is set only through UserFormationProperty, so that
 * observable must be assigned before UserFormation is read or written.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class FormationViewModel : FormationViewModelBase {
    private P<UserFormation> _UserFormationProperty;
    /// <summary>
    /// Plain public fields, not observables, so changing them sends no binding notification.
    /// </summary>
    public String SelectedHeroId;
    public IDisposable UpgradeDisposer;
    
    
    public FormationViewModel(string id)
        : base(id) {
    }
    
    public virtual P<UserFormation> UserFormationProperty {
        get {
            return _UserFormationProperty;
        }
        set {
            _UserFormationProperty = value;
        }
    }

    public virtual UserFormation UserFormation {
        get {
            return _UserFormationProperty.Value;
        }
        set {
            _UserFormationProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Runs whenever a property from GetDescriptionDependents changes; arguments fill {0} to {5},
    /// so Name "Wedge" goes into {0}, Level 2 into {1} and ValueBack 0.5 into {5}.
    /// </summary>
    public override string ComputeDescription() {
        return string.Format(Localize.Get("FormationView_FormatDesc"),  Name, Level,
                          NumFront, ValueFront, NumBack, ValueBack);
    }
    
    public void UpdateSelected(UserDeck userDeck)
    {
        if (userDeck == null || this.UserFormation == null)
            return;
        // A matching id sets Selected true and any other id sets it false.
        this.Selected = userDeck.UserFormationId.Equals(this.UserFormation.Id);
    }
}
