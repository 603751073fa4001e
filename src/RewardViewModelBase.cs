/*
 * Describes one reward for binding. Its id, icon id, name, rarity and type live in five reactive
 * properties, and one signal asks for the reward's detail. Bind must run before any wrapper or
 * Execute method, because it creates all six backing objects and the wrappers only forward to each
 * property's Value. FillCommands and FillProperties expose the signal and the five properties to
 * the framework.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

public class RewardViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    // declare cached properties
    private uFrame.MVVM.ViewModels.P<long> _IconIdProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _NameProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _RarityProperty;
    
    private uFrame.MVVM.ViewModels.P<RewardType> _TypeProperty;
    
    private uFrame.MVVM.ViewModels.P<long> _IdProperty;
    
    private uFrame.MVVM.ViewModels.Signal<LoadDetailRewardByRewardIdCommand> _LoadDetailRewardByRewardId;

    
    public RewardViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Replacing a property object through a setter like this one leaves subscribers of the old
    /// object cut off from later writes through the value wrapper.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<long> IconIdProperty {
        get {
            return _IconIdProperty;
        }
        set {
            _IconIdProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> NameProperty {
        get {
            return _NameProperty;
        }
        set {
            _NameProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> RarityProperty {
        get {
            return _RarityProperty;
        }
        set {
            _RarityProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<RewardType> TypeProperty {
        get {
            return _TypeProperty;
        }
        set {
            _TypeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<long> IdProperty {
        get {
            return _IdProperty;
        }
        set {
            _IdProperty = value;
        }
    }
    
    public virtual long IconId {
        get {
            return IconIdProperty.Value;
        }
        set {
            IconIdProperty.Value = value;
        }
    }
    
    public virtual string Name {
        get {
            return NameProperty.Value;
        }
        set {
            NameProperty.Value = value;
        }
    }
    
    public virtual int Rarity {
        get {
            return RarityProperty.Value;
        }
        set {
            RarityProperty.Value = value;
        }
    }
    
    public virtual RewardType Type {
        get {
            return TypeProperty.Value;
        }
        set {
            TypeProperty.Value = value;
        }
    }
    
    public virtual long Id {
        get {
            return IdProperty.Value;
        }
        set {
            IdProperty.Value = value;
        }
    }
    
    public virtual Signal<LoadDetailRewardByRewardIdCommand> LoadDetailRewardByRewardId {
        get {
            return _LoadDetailRewardByRewardId;
        }
        set {
            _LoadDetailRewardByRewardId = value;
        }
    }

    /// <summary>
    /// Creates the signal first and then the five properties, each with this view model and a fixed
    /// name. Calling Bind again replaces them all, and subscribers of the old objects stop seeing
    /// new values.
    /// </summary>
    public override void Bind() {
        base.Bind();

        this.LoadDetailRewardByRewardId = new uFrame.MVVM.ViewModels.Signal<LoadDetailRewardByRewardIdCommand>(this);

        this._IconIdProperty = new uFrame.MVVM.ViewModels.P<long>(this, "IconId");
        this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
        this._RarityProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Rarity");
        this._TypeProperty = new uFrame.MVVM.ViewModels.P<RewardType>(this, "Type");
        this._IdProperty = new uFrame.MVVM.ViewModels.P<long>(this, "Id");

    }

    public virtual void ExecuteLoadDetailRewardByRewardId() {
        // No initializer sets any member of the new command, so the reward id is not copied into
        // it. The Id property keeps that value on the view model.
        LoadDetailRewardByRewardId.OnNext(new LoadDetailRewardByRewardIdCommand());
    }


    /// <summary>
    /// Registers the detail command under its name with ParameterType typeof(void), so it is
    /// described as taking no argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadDetailRewardByRewardId", LoadDetailRewardByRewardId)
        {
            ParameterType = typeof(void)
        });
    }

    /// <summary>
    /// All five properties are listed with every flag false, in the same order that Bind creates
    /// them.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._IconIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._RarityProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._TypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._IdProperty, false, false, false, false));
    }


}
