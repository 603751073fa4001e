/*
 * Base view for a room-creation screen. When the inspector toggle allows it, the view binds to a
 * CreateRoomViewModel and sends each executed CreateRoom command to the overridable
 * CreateRoomExecuted hook. ExecuteCreateRoom lets the view raise that same command itself.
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




public class CreateRoomViewBase : ViewBase {
		
	/// <summary>
	/// When this is false, Bind skips the command subscription, so CreateRoomExecuted is never
	/// called for this view.
	/// </summary>
	[UFToggleGroup("CreateRoom")]
	[HideInInspector]
	public bool _BindCreateRoom = true;
	
	public CreateRoomViewBase() {
			}
	
	
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
            }
        }

    
    public override System.Type ViewModelType {
        get {
            return typeof (CreateRoomViewModel);
            }
        }
	
	public CreateRoomViewModel CreateRoom {
		get {
			return (CreateRoomViewModel)ViewModelObject;
			}
		}
	
	protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
    }

    public override void Bind() {
			base.Bind();
			
			if (_BindCreateRoom) {
				this.BindCommandExecuted(CreateRoom.CreateRoom, CreateRoomExecuted);
			}
		}

    public virtual void CreateRoomExecuted(CreateRoomCommand command) {
    }

	public virtual void ExecuteCreateRoom() {
		// Sender is set to the bound view model, so anything that handles the command can tell
		// which instance raised it.
		CreateRoom.CreateRoom.OnNext(new CreateRoomCommand() {Sender = CreateRoom});
		}
}
