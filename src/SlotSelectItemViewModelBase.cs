/*
 * Observable state for one selectable slot: a player status enum, a display name and a selected
 * flag, each a P<T>. It also has SelectItem and LoadSlotItemData command signals. All are created
 * in Bind, so the value accessors fail until it runs. FillCommands and FillProperties list them
 * for the framework.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using Random = UnityEngine.Random;

public class SlotSelectItemViewModelBase : ViewModel {
		
	private P<SlotStatus> _SlotPlayerStatusProperty;
	
	private P<String> _SlotNameProperty;
	
	private P<Boolean> _IsSelectedProperty;
	
	private Signal<SelectItemCommand> _SelectItem;
	
	private Signal<LoadSlotItemDataCommand> _LoadSlotItemData;
	
	public SlotSelectItemViewModelBase(string id)
            : base(id)
        {
        }
	
	public virtual P<SlotStatus> SlotPlayerStatusProperty {
		get {
			return _SlotPlayerStatusProperty;
			}
		set {
			this._SlotPlayerStatusProperty = value;
			}
		}
	
	public virtual P<String> SlotNameProperty {
		get {
			return _SlotNameProperty;
			}
		set {
			this._SlotNameProperty = value;
			}
		}
	
	public virtual P<Boolean> IsSelectedProperty {
		get {
			return _IsSelectedProperty;
			}
		set {
			this._IsSelectedProperty = value;
			}
		}
	
	/// <summary>
	/// Reads and writes go through SlotPlayerStatusProperty.Value, so every change is made on the
	/// observable property itself.
	/// </summary>
	public virtual SlotStatus SlotPlayerStatus {
		get {
			return SlotPlayerStatusProperty.Value;
			}
		set {
			this.SlotPlayerStatusProperty.Value = value;
			}
		}
	
	public virtual string SlotName {
		get {
			return SlotNameProperty.Value;
			}
		set {
			this.SlotNameProperty.Value = value;
			}
		}
	
	public virtual bool IsSelected {
		get {
			return IsSelectedProperty.Value;
			}
		set {
			this.IsSelectedProperty.Value = value;
			}
		}
	
	public virtual Signal<SelectItemCommand> SelectItem {
		get {
			return _SelectItem;
			}
		set {
			this._SelectItem = value;
			}
		}
	
	public virtual Signal<LoadSlotItemDataCommand> LoadSlotItemData {
		get {
			return _LoadSlotItemData;
			}
		set {
			this._LoadSlotItemData = value;
			}
		}

	public override void Bind() {
			base.Bind();
			// Both signals and all three properties are rebuilt on each Bind call. This replaces
			// any objects that were set through the setters.
			this.SelectItem = new Signal<SelectItemCommand>(this);
			this.LoadSlotItemData = new Signal<LoadSlotItemDataCommand>(this);
			this._SlotPlayerStatusProperty = new P<SlotStatus>(this, "SlotPlayerStatus");
			this._SlotNameProperty = new P<String>(this, "SlotName");
			this._IsSelectedProperty = new P<Boolean>(this, "IsSelected");
		}

	
	/// <summary>
	/// Both Execute methods raise their command without a Sender.
	/// </summary>
	public virtual void ExecuteSelectItem() {
		SelectItem.OnNext(new SelectItemCommand());
		}
		
	public virtual void ExecuteLoadSlotItemData() {
		LoadSlotItemData.OnNext(new LoadSlotItemDataCommand());
		}
		
	protected override void FillCommands(List<ViewModelCommandInfo> list) {
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("SelectItem", SelectItem) { ParameterType = typeof (void) });
			list.Add(new ViewModelCommandInfo("LoadSlotItemData", LoadSlotItemData) { ParameterType = typeof (void) });
		}

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			// Only the enum-typed status property is registered with its last flag true. The
			// string and bool properties use false for all three flags.
			list.Add(new ViewModelPropertyInfo(this._SlotPlayerStatusProperty, false, false, true));
			list.Add(new ViewModelPropertyInfo(this._SlotNameProperty, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._IsSelectedProperty, false, false, false));
		}
}
