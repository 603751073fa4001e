/*
 * Holds reactive state for choosing an equip: a current-equip holder, a collection of
 * EquipViewModel items, and three parameterless command signals for load completion, reload and
 * confirm. Bind must run before anything else touches these members, because it creates every
 * signal, property and collection, and until then each backing field is null. Each Execute method
 * pushes a fresh command object through its signal. FillCommands and FillProperties hand those
 * same objects, with their names and flags, to the ViewModel base.
 */
using System.Collections.Generic;

public class EquipChooseTicketListViewModelBase : uFrame.MVVM.ViewModels.ViewModel 
{
	/// <summary>
	/// Backing field for the current selection; it stays null until Bind, so reading or setting
	/// curentEquip earlier throws a NullReferenceException.
	/// </summary>
	private uFrame.MVVM.ViewModels.P<EquipViewModel> _curentEquipProperty;
	
	private uFrame.MVVM.ViewModels.ModelCollection<EquipViewModel> _equipsList;
	
		private uFrame.MVVM.ViewModels.Signal<OnLoadEquipCompleteCommand> _OnLoadEquipComplete;
		
		private uFrame.MVVM.ViewModels.Signal<ReloadEquipTicketListCommand> _ReloadEquipTicketList;
		
		private uFrame.MVVM.ViewModels.Signal<ConfirmChooseEquipCommand> _ConfirmChooseEquip;
		
    	public EquipChooseTicketListViewModelBase(string id) : base(id)
    	{
    	}
    	
    	/// <summary>
    	/// Setting this replaces the whole property object, so curentEquip afterwards reads and
    	/// writes the new instance.
    	/// </summary>
    	public virtual uFrame.MVVM.ViewModels.P<EquipViewModel> curentEquipProperty
    	{
    		get { return _curentEquipProperty; }
    		set { _curentEquipProperty = value; }
    	}

    	/// <summary>
    	/// Unwraps curentEquipProperty.Value; Bind gives the property the same spelling,
    	/// "curentEquip", as its name string.
    	/// </summary>
    	public virtual EquipViewModel curentEquip
    	{
    		get { return curentEquipProperty.Value; }
    		set { curentEquipProperty.Value = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.ModelCollection<EquipViewModel> equipsList
    	{
    		get { return _equipsList; }
    		set { _equipsList = value; }
    	}

    	
    	public virtual uFrame.MVVM.ViewModels.Signal<OnLoadEquipCompleteCommand> OnLoadEquipComplete
    	{
    		get { return _OnLoadEquipComplete; }
    		set { _OnLoadEquipComplete = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<ReloadEquipTicketListCommand> ReloadEquipTicketList
    	{
    		get { return _ReloadEquipTicketList; }
    		set { _ReloadEquipTicketList = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<ConfirmChooseEquipCommand> ConfirmChooseEquip
    	{
    		get { return _ConfirmChooseEquip; }
    		set { _ConfirmChooseEquip = value; }
    	}
    	
    	/// <summary>
    	/// base.Bind runs first, then the signals, then the property and the collection, each given
    	/// this view model as owner and its public name as string.
    	/// </summary>
    	public override void Bind()
    	{
            base.Bind();
    		OnLoadEquipComplete = new uFrame.MVVM.ViewModels.Signal<OnLoadEquipCompleteCommand>(this);
    		ReloadEquipTicketList = new uFrame.MVVM.ViewModels.Signal<ReloadEquipTicketListCommand>(this);
    		ConfirmChooseEquip = new uFrame.MVVM.ViewModels.Signal<ConfirmChooseEquipCommand>(this);
    		
    		_curentEquipProperty = new uFrame.MVVM.ViewModels.P<EquipViewModel>(this, "curentEquip");
    		_equipsList = new uFrame.MVVM.ViewModels.ModelCollection<EquipViewModel>(this, "equipsList");
    	}
    	
    	/// <summary>
    	/// Each Execute method builds a new empty command and passes it to OnNext, so every call
    	/// yields a distinct command object; calling one before Bind throws because the signal is
    	/// still null.
    	/// </summary>
    	public virtual void ExecuteOnLoadEquipComplete()
    	{
    	    OnLoadEquipComplete.OnNext(new OnLoadEquipCompleteCommand());
    	}
    	
    	public virtual void ExecuteReloadEquipTicketList()
    	{
    	    ReloadEquipTicketList.OnNext(new ReloadEquipTicketListCommand());
    	}
    	
    	public virtual void ExecuteConfirmChooseEquip()
    	{
    	    ConfirmChooseEquip.OnNext(new ConfirmChooseEquipCommand());
    	}
    	
    	/// <summary>
    	/// The three signals are added after the base entries, all with ParameterType void because
    	/// their commands take no argument.
    	/// </summary>
    	protected override void FillCommands (List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    	{
    	    base.FillCommands(list);
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnLoadEquipComplete", OnLoadEquipComplete){ ParameterType = typeof(void)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ReloadEquipTicketList", ReloadEquipTicketList){ ParameterType = typeof(void)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ConfirmChooseEquip", ConfirmChooseEquip){ ParameterType = typeof(void)});
    	}
    	
    	/// <summary>
    	/// Both members are listed with the first flag set; only the collection also sets the
    	/// second.
    	/// </summary>
    	protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    	{
    	    base.FillProperties(list);
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_curentEquipProperty, true, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_equipsList, true, true, false, false));
    	}
}
