/*
 * Base view for editing room settings. InitializeViewModel copies seven serialized inspector
 * values into an EditRoomViewModel. Bind then links each property to an overridable Changed hook
 * and the SaveChange command to SaveChangeExecuted. Each link is gated by its own _Bind toggle,
 * and each property's OnlyWhenChanged flag is passed to BindProperty. Subclasses override the
 * empty hooks to update UI, and ExecuteSaveChange and ExecuteLoadOldData push commands back into
 * the view model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using Random = UnityEngine.Random;
using UnityEngine.Serialization;



public class EditRoomViewBase : ViewBase {
		
	/// <summary>
	/// InitializeViewModel copies these seven values into the view model, so they become its
	/// starting state when this view initializes it.
	/// </summary>
	[UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _PlayerFilter;
	
	[SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _Password;
	
	[SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public int _HostPanel;
	
	[HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public int _SameType;
	
	[SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _RoomName;
	
	[UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public int _Difficult;
	
	[SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _Message;
	
	/// <summary>
	/// Each OnlyWhenChanged flag is passed as the third argument to BindProperty for the matching
	/// property. FormerlySerializedAs keeps values that were saved under the lowercase field name.
	/// </summary>
	[SerializeField]
    [UFGroup("PlayerFilter")]
    [FormerlySerializedAs("_PlayerFilteronlyWhenChanged")]
    [HideInInspector]
    protected bool _PlayerFilterOnlyWhenChanged;
	
	[SerializeField]
    [UFGroup("SameType")]
    [FormerlySerializedAs("_SameTypeonlyWhenChanged")]
    [HideInInspector]
    protected bool _SameTypeOnlyWhenChanged;
	
	[SerializeField]
    [UFGroup("Message")]
    [FormerlySerializedAs("_MessageonlyWhenChanged")]
    [HideInInspector]
    protected bool _MessageOnlyWhenChanged;
	
	[SerializeField]
    [UFGroup("HostPanel")]
    [FormerlySerializedAs("_HostPanelonlyWhenChanged")]
    [HideInInspector]
    protected bool _HostPanelOnlyWhenChanged;
	
	[UFGroup("Password")]
    [SerializeField]
    [FormerlySerializedAs("_PasswordonlyWhenChanged")]
    [HideInInspector]
    protected bool _PasswordOnlyWhenChanged;
	
	[HideInInspector]
    [SerializeField]
    [UFGroup("RoomName")]
    [FormerlySerializedAs("_RoomNameonlyWhenChanged")]
    protected bool _RoomNameOnlyWhenChanged;
	
	[FormerlySerializedAs("_DifficultonlyWhenChanged")]
    [UFGroup("Difficult")]
    [HideInInspector]
    [SerializeField]
    protected bool _DifficultOnlyWhenChanged;
	
	/// <summary>
	/// Each _Bind toggle gates one subscription in Bind. Turning one off leaves that property's or
	/// command's hook uncalled.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("PlayerFilter")]
	public bool _BindPlayerFilter = true;
	
	[HideInInspector]
	[UFToggleGroup("SameType")]
	public bool _BindSameType = true;
	
	[HideInInspector]
	[UFToggleGroup("Message")]
	public bool _BindMessage = true;
	
	[HideInInspector]
	[UFToggleGroup("HostPanel")]
	public bool _BindHostPanel = true;
	
	/// <summary>
	/// SaveChange is the only command bound here. LoadOldData has no toggle and no executed hook,
	/// so the view can raise it but cannot observe it.
	/// </summary>
	[UFToggleGroup("SaveChange")]
	[HideInInspector]
	public bool _BindSaveChange = true;
	
	[HideInInspector]
	[UFToggleGroup("Password")]
	public bool _BindPassword = true;
	
	[HideInInspector]
	[UFToggleGroup("RoomName")]
	public bool _BindRoomName = true;
	
	[UFToggleGroup("Difficult")]
	[HideInInspector]
	public bool _BindDifficult = true;
	
	public EditRoomViewBase() {
			}
	
	
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
            }
        }

    
    public override System.Type ViewModelType {
        get {
            return typeof (EditRoomViewModel);
            }
        }
	
	public EditRoomViewModel EditRoom {
		get {
			return (EditRoomViewModel)ViewModelObject;
			}
		}
	
	protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
			// The cast throws InvalidCastException if a model of another type is passed in.
			// ViewModelType declares EditRoomViewModel as the expected type.
			EditRoomViewModel vm = (EditRoomViewModel)model;
            vm.PlayerFilter = this._PlayerFilter;
            vm.Password = this._Password;
            vm.HostPanel = this._HostPanel;
            vm.SameType = this._SameType;
            vm.RoomName = this._RoomName;
            vm.Difficult = this._Difficult;
            vm.Message = this._Message;
    }

    public override void Bind() {
			base.Bind();
			
			// Each block pairs one view model property with its Changed hook. The hook receives
			// the new value, an int or a string that matches the property type.
			if (_BindPlayerFilter) {
				this.BindProperty(EditRoom.PlayerFilterProperty, this.PlayerFilterChanged, this._PlayerFilterOnlyWhenChanged);
			}
			
			if (_BindSameType) {
				this.BindProperty(EditRoom.SameTypeProperty, this.SameTypeChanged, this._SameTypeOnlyWhenChanged);
			}
			
			if (_BindMessage) {
				this.BindProperty(EditRoom.MessageProperty, this.MessageChanged, this._MessageOnlyWhenChanged);
			}
			
			if (_BindHostPanel) {
				this.BindProperty(EditRoom.HostPanelProperty, this.HostPanelChanged, this._HostPanelOnlyWhenChanged);
			}
			
			if (_BindSaveChange) {
				this.BindCommandExecuted(EditRoom.SaveChange, SaveChangeExecuted);
			}
			
			if (_BindPassword) {
				this.BindProperty(EditRoom.PasswordProperty, this.PasswordChanged, this._PasswordOnlyWhenChanged);
			}
			
			if (_BindRoomName) {
				this.BindProperty(EditRoom.RoomNameProperty, this.RoomNameChanged, this._RoomNameOnlyWhenChanged);
			}
			
			if (_BindDifficult) {
				this.BindProperty(EditRoom.DifficultProperty, this.DifficultChanged, this._DifficultOnlyWhenChanged);
			}
		}

    /// <summary>
    /// These hooks are empty. Override them in a subclass to react to the new value, which arrives
    /// as arg1.
    /// </summary>
    public virtual void PlayerFilterChanged(int arg1) {
    }

    public virtual void SameTypeChanged(int arg1) {
    }

    public virtual void MessageChanged(string arg1) {
    }

    public virtual void HostPanelChanged(int arg1) {
    }

    public virtual void SaveChangeExecuted(SaveChangeCommand command) {
    }

    public virtual void PasswordChanged(string arg1) {
    }

    public virtual void RoomNameChanged(string arg1) {
    }

    public virtual void DifficultChanged(int arg1) {
    }

	/// <summary>
	/// The command carries EditRoom as Sender so that handlers know which view model raised it.
	/// </summary>
	public virtual void ExecuteSaveChange() {
		EditRoom.SaveChange.OnNext(new SaveChangeCommand() {Sender = EditRoom});
		}
		
	/// <summary>
	/// Raises LoadOldData. Nothing in this class listens for it, so its effect depends on whatever
	/// handles the view model's LoadOldData signal.
	/// </summary>
	public virtual void ExecuteLoadOldData() {
		EditRoom.LoadOldData.OnNext(new LoadOldDataCommand() {Sender = EditRoom});
		}
}
