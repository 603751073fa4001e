/*
 * Observable state for one room listing. It holds member count, maximum members, password lock,
 * name and a 64-bit room id, each in a P<T> property, plus a LoadRoomInfo command signal. Bind
 * creates all of these, so plain accessors such as Member throw until Bind has run or a property
 * object has been assigned. FillCommands and FillProperties describe the command and the five
 * properties to the framework.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using Random = UnityEngine.Random;

public class RoomInfoViewModelBase : ViewModel {
		
	private P<Int32> _MemberProperty;
	
	private P<Boolean> _IsLockPassProperty;
	
	private P<Int32> _MaxMemberProperty;
	
	private P<String> _NameProperty;
	
	private P<Int64> _RoomIdProperty;
	
	private Signal<LoadRoomInfoCommand> _LoadRoomInfo;
	
	public RoomInfoViewModelBase(string id)
            : base(id)
        {
        }
	
	public virtual P<Int32> MemberProperty {
		get {
			return _MemberProperty;
			}
		set {
			this._MemberProperty = value;
			}
		}
	
	public virtual P<Boolean> IsLockPassProperty {
		get {
			return _IsLockPassProperty;
			}
		set {
			this._IsLockPassProperty = value;
			}
		}
	
	public virtual P<Int32> MaxMemberProperty {
		get {
			return _MaxMemberProperty;
			}
		set {
			this._MaxMemberProperty = value;
			}
		}
	
	public virtual P<String> NameProperty {
		get {
			return _NameProperty;
			}
		set {
			this._NameProperty = value;
			}
		}
	
	public virtual P<Int64> RoomIdProperty {
		get {
			return _RoomIdProperty;
			}
		set {
			this._RoomIdProperty = value;
			}
		}
	
	/// <summary>
	/// These convenience accessors read and write the Value of the backing P&lt;T&gt;. Setting
	/// Member therefore goes through the observable property, not a plain field.
	/// </summary>
	public virtual int Member {
		get {
			return MemberProperty.Value;
			}
		set {
			this.MemberProperty.Value = value;
			}
		}
	
	public virtual bool IsLockPass {
		get {
			return IsLockPassProperty.Value;
			}
		set {
			this.IsLockPassProperty.Value = value;
			}
		}
	
	public virtual int MaxMember {
		get {
			return MaxMemberProperty.Value;
			}
		set {
			this.MaxMemberProperty.Value = value;
			}
		}
	
	public virtual string Name {
		get {
			return NameProperty.Value;
			}
		set {
			this.NameProperty.Value = value;
			}
		}
	
	public virtual long RoomId {
		get {
			return RoomIdProperty.Value;
			}
		set {
			this.RoomIdProperty.Value = value;
			}
		}
	
	public virtual Signal<LoadRoomInfoCommand> LoadRoomInfo {
		get {
			return _LoadRoomInfo;
			}
		set {
			this._LoadRoomInfo = value;
			}
		}

	public override void Bind() {
			base.Bind();
			// Each property is registered under a string name that matches its public accessor.
			// Calling Bind again replaces every property and signal object with a fresh one.
			this.LoadRoomInfo = new Signal<LoadRoomInfoCommand>(this);
			this._MemberProperty = new P<Int32>(this, "Member");
			this._IsLockPassProperty = new P<Boolean>(this, "IsLockPass");
			this._MaxMemberProperty = new P<Int32>(this, "MaxMember");
			this._NameProperty = new P<String>(this, "Name");
			this._RoomIdProperty = new P<Int64>(this, "RoomId");
		}

	
	public virtual void ExecuteLoadRoomInfo() {
		// Unlike the views' Execute methods, this raises the command with no Sender set.
		LoadRoomInfo.OnNext(new LoadRoomInfoCommand());
		}
		
	protected override void FillCommands(List<ViewModelCommandInfo> list) {
			base.FillCommands(list);
			// typeof(void) marks the command as taking no parameter.
			list.Add(new ViewModelCommandInfo("LoadRoomInfo", LoadRoomInfo) { ParameterType = typeof (void) });
		}

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			// All five properties are registered with all three flags false. By contrast,
			// SlotSelectItemViewModelBase sets the last flag for its enum property.
			list.Add(new ViewModelPropertyInfo(this._MemberProperty, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._IsLockPassProperty, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._MaxMemberProperty, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._RoomIdProperty, false, false, false));
		}
}
