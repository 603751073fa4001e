/*
 * Observable state for a slot selection screen: a NeedPass flag, a Slots collection of
 * SlotSelectItemViewModel items and a LoadSlotSelectData command signal. All three are created in
 * Bind and described to the framework by FillCommands and FillProperties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using Random = UnityEngine.Random;

public class SlotSelectViewModelBase : ViewModel {
		
	private P<Boolean> _NeedPassProperty;
	
	private ModelCollection<SlotSelectItemViewModel> _Slots;
	
	private Signal<LoadSlotSelectDataCommand> _LoadSlotSelectData;
	
	public SlotSelectViewModelBase(string id)
            : base(id)
        {
        }
	
	public virtual P<Boolean> NeedPassProperty {
		get {
			return _NeedPassProperty;
			}
		set {
			this._NeedPassProperty = value;
			}
		}
	
	public virtual bool NeedPass {
		get {
			return NeedPassProperty.Value;
			}
		set {
			this.NeedPassProperty.Value = value;
			}
		}
	
	/// <summary>
	/// Bind replaces the collection object itself each time it runs. References held to the old
	/// Slots collection will not see items added afterwards.
	/// </summary>
	public virtual ModelCollection<SlotSelectItemViewModel> Slots {
		get {
			return _Slots;
			}
		set {
			this._Slots = value;
			}
		}
	
	public virtual Signal<LoadSlotSelectDataCommand> LoadSlotSelectData {
		get {
			return _LoadSlotSelectData;
			}
		set {
			this._LoadSlotSelectData = value;
			}
		}

	public override void Bind() {
			base.Bind();
			this.LoadSlotSelectData = new Signal<LoadSlotSelectDataCommand>(this);
			this._NeedPassProperty = new P<Boolean>(this, "NeedPass");
			this._Slots = new ModelCollection<SlotSelectItemViewModel>(this, "Slots");
		}

	
	/// <summary>
	/// Raises the command with no Sender set.
	/// </summary>
	public virtual void ExecuteLoadSlotSelectData() {
		LoadSlotSelectData.OnNext(new LoadSlotSelectDataCommand());
		}
		
	protected override void FillCommands(List<ViewModelCommandInfo> list) {
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("LoadSlotSelectData", LoadSlotSelectData) { ParameterType = typeof (void) });
		}

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(this._NeedPassProperty, false, false, false));
			// Slots is registered with its first two flags true, while NeedPass has all three
			// false.
			list.Add(new ViewModelPropertyInfo(this._Slots, true, true, false));
		}
}
