/*
 * Extends EquipViewModel with hero-slot state: an integer slot, a slot kind, an equip slot type
 * and a hero icon, plus three command signals. Bind, FillCommands and FillProperties each call the
 * base version first, so inherited members are bound and listed before these are added. Until Bind
 * runs, every new backing field is null and the value accessors throw. Only
 * ExecuteChangeHeroInEquip carries an argument, a HeroIconViewModel placed on the command.
 */
using System.Collections.Generic;

public class EquipInHeroViewModelBase : EquipViewModel 
{
	/// <summary>
	/// These four property fields and the three signal fields below are assigned only in Bind.
	/// </summary>
	private uFrame.MVVM.ViewModels.P<int> _SlotProperty;
	
	private uFrame.MVVM.ViewModels.P<EquipInHeroType> _SlotTypeProperty;
	
	private uFrame.MVVM.ViewModels.P<EquipSlotType> _TypeEquipProperty;
	
	private uFrame.MVVM.ViewModels.P<HeroIconViewModel> _HeroProperty;
	
		private uFrame.MVVM.ViewModels.Signal<ChangeHeroInEquipCommand> _ChangeHeroInEquip;
		
		private uFrame.MVVM.ViewModels.Signal<TakeOffCommand> _TakeOff;
		
		private uFrame.MVVM.ViewModels.Signal<ChooseEquipForHeroCommand> _ChooseEquipForHero;
		
    	public EquipInHeroViewModelBase(string id) : base(id)
    	{
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<int> SlotProperty
    	{
    		get { return _SlotProperty; }
    		set { _SlotProperty = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<EquipInHeroType> SlotTypeProperty
    	{
    		get { return _SlotTypeProperty; }
    		set { _SlotTypeProperty = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<EquipSlotType> TypeEquipProperty
    	{
    		get { return _TypeEquipProperty; }
    		set { _TypeEquipProperty = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<HeroIconViewModel> HeroProperty
    	{
    		get { return _HeroProperty; }
    		set { _HeroProperty = value; }
    	}

    	/// <summary>
    	/// Reads and writes go through SlotProperty, so overriding or replacing that property
    	/// object changes where Slot stores its value.
    	/// </summary>
    	public virtual int Slot
    	{
    		get { return SlotProperty.Value; }
    		set { SlotProperty.Value = value; }
    	}
    	
    	public virtual EquipInHeroType SlotType
    	{
    		get { return SlotTypeProperty.Value; }
    		set { SlotTypeProperty.Value = value; }
    	}
    	
    	public virtual EquipSlotType TypeEquip
    	{
    		get { return TypeEquipProperty.Value; }
    		set { TypeEquipProperty.Value = value; }
    	}
    	
    	public virtual HeroIconViewModel Hero
    	{
    		get { return HeroProperty.Value; }
    		set { HeroProperty.Value = value; }
    	}

    	
    	public virtual uFrame.MVVM.ViewModels.Signal<ChangeHeroInEquipCommand> ChangeHeroInEquip
    	{
    		get { return _ChangeHeroInEquip; }
    		set { _ChangeHeroInEquip = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<TakeOffCommand> TakeOff
    	{
    		get { return _TakeOff; }
    		set { _TakeOff = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<ChooseEquipForHeroCommand> ChooseEquipForHero
    	{
    		get { return _ChooseEquipForHero; }
    		set { _ChooseEquipForHero = value; }
    	}
    	
    	/// <summary>
    	/// Calling base.Bind first keeps the inherited EquipViewModel binding; this override only
    	/// adds the hero-slot signals and properties after it.
    	/// </summary>
    	public override void Bind()
    	{
            base.Bind();
    		ChangeHeroInEquip = new uFrame.MVVM.ViewModels.Signal<ChangeHeroInEquipCommand>(this);
    		TakeOff = new uFrame.MVVM.ViewModels.Signal<TakeOffCommand>(this);
    		ChooseEquipForHero = new uFrame.MVVM.ViewModels.Signal<ChooseEquipForHeroCommand>(this);
    		
    		_SlotProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Slot");
    		_SlotTypeProperty = new uFrame.MVVM.ViewModels.P<EquipInHeroType>(this, "SlotType");
    		_TypeEquipProperty = new uFrame.MVVM.ViewModels.P<EquipSlotType>(this, "TypeEquip");
    		_HeroProperty = new uFrame.MVVM.ViewModels.P<HeroIconViewModel>(this, "Hero");
    	}
    	
    	/// <summary>
    	/// The hero passed in is stored as the command's Argument, so subscribers to
    	/// ChangeHeroInEquip receive that exact reference, null included.
    	/// </summary>
    	public virtual void ExecuteChangeHeroInEquip(HeroIconViewModel argument)
    	{
    	    ChangeHeroInEquip.OnNext(new ChangeHeroInEquipCommand() {Argument = argument});
    	}
    	
    	/// <summary>
    	/// TakeOff and ChooseEquipForHero each send a new empty command on every call.
    	/// </summary>
    	public virtual void ExecuteTakeOff()
    	{
    	    TakeOff.OnNext(new TakeOffCommand());
    	}
    	
    	public virtual void ExecuteChooseEquipForHero()
    	{
    	    ChooseEquipForHero.OnNext(new ChooseEquipForHeroCommand());
    	}
    	
    	/// <summary>
    	/// The ParameterType on ChangeHeroInEquip matches the argument type its Execute method
    	/// sends; the other two declare void.
    	/// </summary>
    	protected override void FillCommands (List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    	{
    	    base.FillCommands(list);
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ChangeHeroInEquip", ChangeHeroInEquip){ ParameterType = typeof(HeroIconViewModel)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("TakeOff", TakeOff){ ParameterType = typeof(void)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ChooseEquipForHero", ChooseEquipForHero){ ParameterType = typeof(void)});
    	}
    	
    	protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    	{
    	    base.FillProperties(list);
    		// Slot and TypeEquip set no flags, SlotType sets only the third, and Hero only the
    		// first.
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SlotProperty, false, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SlotTypeProperty, false, false, true, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TypeEquipProperty, false, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HeroProperty, true, false, false, false));
    	}
}
