/*
 * Base view for the lobby's event list. Bind turns each entry of the LobbyEventViewModel's Events
 * collection into a child view under _EventsParent, created by EventsCreateView. It calls
 * EventsAdded and EventsRemoved as the collection changes. ExecuteLoadAllEvent raises LoadAllEvent
 * with the view model as Sender.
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



public class LobbyEventViewBase : ViewBase {
		
	[FormerlySerializedAs("_Eventsparent")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("Events")]
    protected Transform _EventsParent;
	
	[HideInInspector]
    [FormerlySerializedAs("_EventsviewFirst")]
    [UFGroup("Events")]
    [SerializeField]
    protected bool _EventsViewFirst;
	
	/// <summary>
	/// With this off, Bind creates no child views and never calls the add or remove hooks.
	/// </summary>
	[UFToggleGroup("Events")]
	[HideInInspector]
	public bool _BindEvents = true;
	
	public LobbyEventViewBase() {
			}
	
	
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
            }
        }

    
    public override System.Type ViewModelType {
        get {
            return typeof (LobbyEventViewModel);
            }
        }
	
	public LobbyEventViewModel LobbyEvent {
		get {
			return (LobbyEventViewModel)ViewModelObject;
			}
		}
	
	protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
    }

    public override void Bind() {
			base.Bind();
			
			if (_BindEvents) {
				this.BindToViewCollection(LobbyEvent.Events, EventsCreateView, EventsAdded, EventsRemoved, _EventsParent,_EventsViewFirst);
			}
		}

    /// <summary>
    /// Returns the view placed for one event view model. The default instantiates the view for that
    /// model, and an override can build it another way.
    /// </summary>
    public virtual ViewBase EventsCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }

    public virtual void EventsAdded(ViewBase view) {
    }

    public virtual void EventsRemoved(ViewBase view) {
    }

    public virtual void ExecuteLoadAllEvent() {
        LobbyEvent.LoadAllEvent.OnNext(new LoadAllEventCommand() { Sender = LobbyEvent });
    }
}
