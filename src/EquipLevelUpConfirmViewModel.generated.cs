/*
 * Holds the state of an equip level-up confirmation: a base equip, an integer gold amount and a
 * collection of material equips, with three parameterless signals for reload, no and yes. Bind
 * creates all of them; before it the backing fields are null, so BaseEquip or Gold would throw and
 * the Execute methods would fail on a null signal. Each Execute call emits a fresh command object.
 * FillCommands and FillProperties register the same objects with the ViewModel base after its own
 * entries.
 */
using System.Collections.Generic;

public class EquipLevelUpConfirmViewModelBase : uFrame.MVVM.ViewModels.ViewModel 
{
	/// <summary>
	/// BaseEquip and MaterialEquips share the EquipViewModel type but live in separate holders, one
	/// a single value and the other a collection.
	/// </summary>
	private uFrame.MVVM.ViewModels.P<EquipViewModel> _BaseEquipProperty;
	
	private uFrame.MVVM.ViewModels.P<int> _GoldProperty;
	
	private uFrame.MVVM.ViewModels.ModelCollection<EquipViewModel> _MaterialEquips;
	
		private uFrame.MVVM.ViewModels.Signal<ReloadEquipLevelUpConfirmCommand> _ReloadEquipLevelUpConfirm;
		
		private uFrame.MVVM.ViewModels.Signal<EquipLevelUpConfirmNoCommand> _EquipLevelUpConfirmNo;
		
		private uFrame.MVVM.ViewModels.Signal<EquipLevelUpConfirmYesCommand> _EquipLevelUpConfirmYes;
		
    	public EquipLevelUpConfirmViewModelBase(string id) : base(id)
    	{
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<EquipViewModel> BaseEquipProperty
    	{
    		get { return _BaseEquipProperty; }
    		set { _BaseEquipProperty = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<int> GoldProperty
    	{
    		get { return _GoldProperty; }
    		set { _GoldProperty = value; }
    	}

    	public virtual EquipViewModel BaseEquip
    	{
    		get { return BaseEquipProperty.Value; }
    		set { BaseEquipProperty.Value = value; }
    	}
    	
    	/// <summary>
    	/// Gold is stored as an int through GoldProperty, so values above int.MaxValue cannot be
    	/// held.
    	/// </summary>
    	public virtual int Gold
    	{
    		get { return GoldProperty.Value; }
    		set { GoldProperty.Value = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.ModelCollection<EquipViewModel> MaterialEquips
    	{
    		get { return _MaterialEquips; }
    		set { _MaterialEquips = value; }
    	}

    	
    	public virtual uFrame.MVVM.ViewModels.Signal<ReloadEquipLevelUpConfirmCommand> ReloadEquipLevelUpConfirm
    	{
    		get { return _ReloadEquipLevelUpConfirm; }
    		set { _ReloadEquipLevelUpConfirm = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<EquipLevelUpConfirmNoCommand> EquipLevelUpConfirmNo
    	{
    		get { return _EquipLevelUpConfirmNo; }
    		set { _EquipLevelUpConfirmNo = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<EquipLevelUpConfirmYesCommand> EquipLevelUpConfirmYes
    	{
    		get { return _EquipLevelUpConfirmYes; }
    		set { _EquipLevelUpConfirmYes = value; }
    	}
    	
    	/// <summary>
    	/// After base.Bind the three signals are made, then the two properties and the collection,
    	/// each named after its public accessor.
    	/// </summary>
    	public override void Bind()
    	{
            base.Bind();
    		ReloadEquipLevelUpConfirm = new uFrame.MVVM.ViewModels.Signal<ReloadEquipLevelUpConfirmCommand>(this);
    		EquipLevelUpConfirmNo = new uFrame.MVVM.ViewModels.Signal<EquipLevelUpConfirmNoCommand>(this);
    		EquipLevelUpConfirmYes = new uFrame.MVVM.ViewModels.Signal<EquipLevelUpConfirmYesCommand>(this);
    		
    		_BaseEquipProperty = new uFrame.MVVM.ViewModels.P<EquipViewModel>(this, "BaseEquip");
    		_GoldProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Gold");
    		_MaterialEquips = new uFrame.MVVM.ViewModels.ModelCollection<EquipViewModel>(this, "MaterialEquips");
    	}
    	
    	public virtual void ExecuteReloadEquipLevelUpConfirm()
    	{
    	    ReloadEquipLevelUpConfirm.OnNext(new ReloadEquipLevelUpConfirmCommand());
    	}
    	
    	/// <summary>
    	/// The no and yes commands travel on separate signals, so subscribers to one never see
    	/// calls to the other.
    	/// </summary>
    	public virtual void ExecuteEquipLevelUpConfirmNo()
    	{
    	    EquipLevelUpConfirmNo.OnNext(new EquipLevelUpConfirmNoCommand());
    	}
    	
    	public virtual void ExecuteEquipLevelUpConfirmYes()
    	{
    	    EquipLevelUpConfirmYes.OnNext(new EquipLevelUpConfirmYesCommand());
    	}
    	
    	/// <summary>
    	/// All three commands register with ParameterType void, matching their argument-free
    	/// Execute methods.
    	/// </summary>
    	protected override void FillCommands (List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    	{
    	    base.FillCommands(list);
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ReloadEquipLevelUpConfirm", ReloadEquipLevelUpConfirm){ ParameterType = typeof(void)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("EquipLevelUpConfirmNo", EquipLevelUpConfirmNo){ ParameterType = typeof(void)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("EquipLevelUpConfirmYes", EquipLevelUpConfirmYes){ ParameterType = typeof(void)});
    	}
    	
    	/// <summary>
    	/// BaseEquip sets only the first flag, Gold none, and MaterialEquips the first two.
    	/// </summary>
    	protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    	{
    	    base.FillProperties(list);
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BaseEquipProperty, true, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GoldProperty, false, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialEquips, true, true, false, false));
    	}
}
