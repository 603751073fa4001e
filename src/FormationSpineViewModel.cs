/*
 * Shows one formation as a view model: it keeps the user's formation, deck, heroes and per-type
 * counters, and adds two behaviours to the base class. ComputeDescription builds the localized
 * description that the base class recomputes when its inputs change. UpdateSelected sets Selected
 * by comparing a deck's formation id with this formation's id.
 */
using System;
using System.Collections.Generic;

using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class FormationSpineViewModel : FormationSpineViewModelBase
{
    public UserDeck UserDeck;
    
    public List<UserHero> UserHeroList = new List<UserHero>();
    public int MaxHero = 20;

    public List<FormationType> FormationsType = new List<FormationType>()
    {
        FormationType.Basic,
        FormationType.Balanced,
        FormationType.Offensive,
        FormationType.Defensive
    };

    public FormationSpineViewModel(string id) : base(id)
    {
    }

    public System.IDisposable Disposable;
    public System.IDisposable DisposablePause;
    private P<UserFormation> _UserFormationProperty;
    public int NumBasicAdd;
    public int NumBalancedAdd;
    public int NumOffensiveAdd;
    public int NumDefensiveAdd;

    public int LoadingMulti;


    public virtual P<UserFormation> UserFormationProperty
    {
        get { return _UserFormationProperty; }
        set { _UserFormationProperty = value; }
    }

    /// <summary>
    /// The formation of the page; FormationSpineController creates its property.
    /// </summary>
    public virtual UserFormation UserFormation
    {
        get { return _UserFormationProperty.Value; }
        set { _UserFormationProperty.Value = value; }
    }

    /// <summary>
    /// Arguments fill the localized format in this order: {0} Name, {1} Level, {2} NumFront, {3}
    /// ValueFront, {4} NumBack, {5} ValueBack. That order differs from GetDescriptionDependents, so
    /// the format string must follow this list.
    /// </summary>
    public override string ComputeDescription()
    {
        return string.Format(Localize.Get("FormationView_FormatDesc"),
                    this.Name,
                    this.Level, 
                    this.NumFront,
                    this.ValueFront,
                    this.NumBack,
                    this.ValueBack);
    }

    /// <summary>
    /// If deck.UserFormationId is "f1" and UserFormation.Id is "f1", Selected becomes true; "f2"
    /// gives false.
    /// </summary>
    public void UpdateSelected(UserDeck userDeck)
    {
        // A null deck or a null formation leaves Selected as it was rather than clearing it.
        if (userDeck == null || this.UserFormation == null)
        {
            return;
        }
        this.Selected = userDeck.UserFormationId.Equals(this.UserFormation.Id);
    }

    public string SelectedHeroId;
    public System.IDisposable UpgradeDisposer;
}
