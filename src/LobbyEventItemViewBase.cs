/*
 * Base view for one lobby event entry. The serialized _Name seeds the LobbyEventItemViewModel's
 * Name. When _BindName is on, Bind forwards Name updates to the overridable NameChanged hook.
 * ExecuteLoadEventData raises LoadEventData with the view model as Sender.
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



public class LobbyEventItemViewBase : ViewBase {
		
	[HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public string _Name;
	
	/// <summary>
	/// Passed to BindProperty as its only-when-changed argument for Name. FormerlySerializedAs
	/// keeps data saved under the lowercase field name.
	/// </summary>
	[UFGroup("Name")]
    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_NameonlyWhenChanged")]
    protected bool _NameOnlyWhenChanged;
	
	[UFToggleGroup("Name")]
	[HideInInspector]
	public bool _BindName = true;
	
	public LobbyEventItemViewBase() {
			}
	
	
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
            }
        }

    
    public override System.Type ViewModelType {
        get {
            return typeof (LobbyEventItemViewModel);
            }
        }
	
	public LobbyEventItemViewModel LobbyEventItem {
		get {
			return (LobbyEventItemViewModel)ViewModelObject;
			}
		}
	
	protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
			// Copies the inspector value into the model, so _Name becomes Name's starting value.
			// The cast fails for any other view model type.
			LobbyEventItemViewModel vm = (LobbyEventItemViewModel)model;
            vm.Name = this._Name;
    }

    public override void Bind() {
			base.Bind();
			
			if (_BindName) {
				this.BindProperty(LobbyEventItem.NameProperty, this.NameChanged, this._NameOnlyWhenChanged);
			}
		}

    public virtual void NameChanged(string arg1) {
    }

	public virtual void ExecuteLoadEventData() {
		LobbyEventItem.LoadEventData.OnNext(new LoadEventDataCommand() {Sender = LobbyEventItem});
		}
}
