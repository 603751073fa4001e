/*
 * Extends BattleViewModel with an observable integer CurrentTime; InitViewModel creates its
 * backing PropertyChange after the base setup, and the CurrentTime accessors only forward to it,
 * so they need InitViewModel to have run first.
 */
using System;
using Core.MVVM;
using MyCollections = System.Collections;


public class BattleNotLimitTimeViewModelBase : BattleViewModel
{
    public Core.MVVM.PropertyChange<Int32> CurrentTimeProperty;

    public BattleNotLimitTimeViewModelBase()
    { 
    }

    public Int32 CurrentTime
    {
        set
        {
            this.CurrentTimeProperty.Value = value;
        }
        get
        {
            return this.CurrentTimeProperty.Value;
        }
    }

    public override void InitViewModel()
    {
        base.InitViewModel();
        this.CurrentTimeProperty = new Core.MVVM.PropertyChange<Int32>();
    }

}
