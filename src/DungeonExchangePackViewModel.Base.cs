/*
 * Represents one exchange pack as seven observable values plus one parameterless selection signal.
 * The values are the display strings Number and Name, an IsSelect flag, a long Icon, and
 * references to a UserDungeonExchangeItem, a UserDungeon and a DungeonExchangeItem. Bind creates
 * the signal and every wrapper, so the value accessors and ExecuteSelectThisDungeonPack need it to
 * have run first. FillCommands registers the signal under "SelectThisDungeonPack", and
 * FillProperties registers the seven wrappers. Both exchange view models hold instances of this
 * type in their pack collections and current-pack properties.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Its wrapper properties carry no [GenerateProperty] attribute, unlike those in the exchange view
/// model bases.
/// </summary>
[uFrame.Attributes.uFrameIgnoreOption(true)]
public class DungeonExchangePackViewModelBase : ViewModel
{
    
    /// <summary>
    /// Number and Name are plain strings; nothing in this class parses or formats them.
    /// </summary>
    private P<string> _NumberProperty;
    
    private P<bool> _IsSelectProperty;
    
    private P<string> _NameProperty;
    
    /// <summary>
    /// UserExchangeItem, Dungeon and ExchangeItem wrap non-view-model types and, like every wrapper
    /// here, are registered with all flags false.
    /// </summary>
    private P<UserDungeonExchangeItem> _UserExchangeItemProperty;
    
    /// <summary>
    /// Icon is stored as a long; this class does not interpret it.
    /// </summary>
    private P<long> _IconProperty;
    
    private P<UserDungeon> _DungeonProperty;
    
    private P<DungeonExchangeItem> _ExchangeItemProperty;
    
    private Signal<SelectThisDungeonPackCommand> _SelectThisDungeonPack;
    
    /// <summary>
    /// Forwards only the id; the wrappers and the signal are null until Bind.
    /// </summary>
    public DungeonExchangePackViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Setting a wrapper property replaces the P object; Bind later overwrites every wrapper field
    /// directly.
    /// </summary>
    public virtual P<string> NumberProperty
    {
        get
        {
            return this._NumberProperty;
        }
        set
        {
            this._NumberProperty = value;
        }
    }
    
    public virtual P<bool> IsSelectProperty
    {
        get
        {
            return this._IsSelectProperty;
        }
        set
        {
            this._IsSelectProperty = value;
        }
    }
    
    public virtual P<string> NameProperty
    {
        get
        {
            return this._NameProperty;
        }
        set
        {
            this._NameProperty = value;
        }
    }
    
    public virtual P<UserDungeonExchangeItem> UserExchangeItemProperty
    {
        get
        {
            return this._UserExchangeItemProperty;
        }
        set
        {
            this._UserExchangeItemProperty = value;
        }
    }
    
    public virtual P<long> IconProperty
    {
        get
        {
            return this._IconProperty;
        }
        set
        {
            this._IconProperty = value;
        }
    }
    
    public virtual P<UserDungeon> DungeonProperty
    {
        get
        {
            return this._DungeonProperty;
        }
        set
        {
            this._DungeonProperty = value;
        }
    }
    
    public virtual P<DungeonExchangeItem> ExchangeItemProperty
    {
        get
        {
            return this._ExchangeItemProperty;
        }
        set
        {
            this._ExchangeItemProperty = value;
        }
    }
    
    /// <summary>
    /// Each value accessor reads or writes its wrapper's Value, so it needs Bind first; Number here
    /// unwraps NumberProperty.
    /// </summary>
    public virtual string Number
    {
        get
        {
            return this.NumberProperty.Value;
        }
        set
        {
            this.NumberProperty.Value = value;
        }
    }
    
    public virtual bool IsSelect
    {
        get
        {
            return this.IsSelectProperty.Value;
        }
        set
        {
            this.IsSelectProperty.Value = value;
        }
    }
    
    public virtual string Name
    {
        get
        {
            return this.NameProperty.Value;
        }
        set
        {
            this.NameProperty.Value = value;
        }
    }
    
    public virtual UserDungeonExchangeItem UserExchangeItem
    {
        get
        {
            return this.UserExchangeItemProperty.Value;
        }
        set
        {
            this.UserExchangeItemProperty.Value = value;
        }
    }
    
    public virtual long Icon
    {
        get
        {
            return this.IconProperty.Value;
        }
        set
        {
            this.IconProperty.Value = value;
        }
    }
    
    public virtual UserDungeon Dungeon
    {
        get
        {
            return this.DungeonProperty.Value;
        }
        set
        {
            this.DungeonProperty.Value = value;
        }
    }
    
    public virtual DungeonExchangeItem ExchangeItem
    {
        get
        {
            return this.ExchangeItemProperty.Value;
        }
        set
        {
            this.ExchangeItemProperty.Value = value;
        }
    }
    
    /// <summary>
    /// The selection signal; replacing it with the setter changes which instance
    /// ExecuteSelectThisDungeonPack and FillCommands use.
    /// </summary>
    public virtual Signal<SelectThisDungeonPackCommand> SelectThisDungeonPack
    {
        get
        {
            return this._SelectThisDungeonPack;
        }
        set
        {
            this._SelectThisDungeonPack = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        // The signal is made before the wrappers and assigned through its virtual property.
        SelectThisDungeonPack = new Signal<SelectThisDungeonPackCommand>(this);
        // Names match the plain accessors, for example "IsSelect" for _IsSelectProperty.
        this._NumberProperty = new P<string>(this, "Number");
        this._IsSelectProperty = new P<bool>(this, "IsSelect");
        this._NameProperty = new P<string>(this, "Name");
        this._UserExchangeItemProperty = new P<UserDungeonExchangeItem>(this, "UserExchangeItem");
        this._IconProperty = new P<long>(this, "Icon");
        this._DungeonProperty = new P<UserDungeon>(this, "Dungeon");
        this._ExchangeItemProperty = new P<DungeonExchangeItem>(this, "ExchangeItem");
    }
    #region __Commands

    /// <summary>
    /// Publishes a newly built, argument-less command on SelectThisDungeonPack each call.
    /// </summary>
    public virtual void ExecuteSelectThisDungeonPack()
    {
        this.SelectThisDungeonPack.OnNext(new SelectThisDungeonPackCommand());
    }
    #endregion
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Registered with a void parameter type, matching the argument-less command.
        list.Add(new ViewModelCommandInfo("SelectThisDungeonPack", this.SelectThisDungeonPack) {
                ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Entries follow the field order, each with all four flags false.
        list.Add(new ViewModelPropertyInfo(this._NumberProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._IsSelectProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._UserExchangeItemProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._IconProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._DungeonProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ExchangeItemProperty, false, false, false, false));
    }
}
