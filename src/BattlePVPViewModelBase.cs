/*
 * Extends BattleLimitTimeViewModel with observable health values for two teams, HPTeam1 and
 * HPTeam2, stored as Single. InitViewModel creates both backing PropertyChange objects after the
 * base setup; the accessors only forward to them and do no clamping, so they must not be used
 * before InitViewModel runs.
 */
using System;
using Core.MVVM;
using MyCollections = System.Collections;


public class BattlePVPViewModelBase : BattleLimitTimeViewModel
{
    public Core.MVVM.PropertyChange<Single> HPTeam1Property;

    public Core.MVVM.PropertyChange<Single> HPTeam2Property;

    public BattlePVPViewModelBase()
    { 
    }

    public Single HPTeam1
    {
        set
        {
            this.HPTeam1Property.Value = value;
        }
        get
        {
            return this.HPTeam1Property.Value;
        }
    }

    public Single HPTeam2
    {
        set
        {
            this.HPTeam2Property.Value = value;
        }
        get
        {
            return this.HPTeam2Property.Value;
        }
    }

    public override void InitViewModel()
    {
        base.InitViewModel();
        this.HPTeam1Property = new Core.MVVM.PropertyChange<Single>();
        this.HPTeam2Property = new Core.MVVM.PropertyChange<Single>();
    }
}
