/*
 * Base view for a lobby deck list. Bind mirrors the view model's PanelDecks collection as child
 * views, creating one per item through PanelDecksCreateView. It reports additions and removals
 * through overridable hooks. ExecuteLoadDeckSelection raises the LoadDeckSelection command with
 * the view model as Sender.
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



public class LobbyDeckSelectionViewBase : ViewBase {
		
	/// <summary>
	/// Parent transform for the views created for each PanelDecks item. It is passed to
	/// BindToViewCollection together with the viewFirst flag below.
	/// </summary>
	[SerializeField]
    [FormerlySerializedAs("_PanelDecksparent")]
    [UFGroup("PanelDecks")]
    [HideInInspector]
    protected Transform _PanelDecksParent;
	
	[SerializeField]
    [HideInInspector]
    [UFGroup("PanelDecks")]
    [FormerlySerializedAs("_PanelDecksviewFirst")]
    protected bool _PanelDecksViewFirst;
	
	[UFToggleGroup("PanelDecks")]
	[HideInInspector]
	public bool _BindPanelDecks = true;
	
	public LobbyDeckSelectionViewBase() {
			}
	
	
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
            }
        }

    
    public override System.Type ViewModelType {
        get {
            return typeof (LobbyDeckSelectionViewModel);
            }
        }
	
	public LobbyDeckSelectionViewModel LobbyDeckSelection {
		get {
			return (LobbyDeckSelectionViewModel)ViewModelObject;
			}
		}
	
	protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
    }

    public override void Bind() {
			base.Bind();
			
			if (_BindPanelDecks) {
				this.BindToViewCollection(LobbyDeckSelection.PanelDecks, PanelDecksCreateView, PanelDecksAdded, PanelDecksRemoved, _PanelDecksParent,_PanelDecksViewFirst);
			}
		}

    /// <summary>
    /// The default instantiates a view for the item's view model. Override this to build item views
    /// differently.
    /// </summary>
    public virtual ViewBase PanelDecksCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }

    /// <summary>
    /// Empty hooks that are called as item views are added or removed. Override them to arrange or
    /// clean up those views.
    /// </summary>
    public virtual void PanelDecksAdded(ViewBase view) {
    }

    public virtual void PanelDecksRemoved(ViewBase view) {
    }

    public virtual void ExecuteLoadDeckSelection() {
        LobbyDeckSelection.LoadDeckSelection.OnNext(new LoadDeckSelectionCommand() { Sender = LobbyDeckSelection });
    }
}
