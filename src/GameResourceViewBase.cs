using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

	/// <summary>
	/// Override the virtual hooks in a subclass rather than editing this base, so the bindings in
	/// Bind stay intact.
	/// </summary>
	public class GameResourceViewBase : ViewBase {
		public GameResourceViewBase () {
		}
		
		[SerializeField]
		[HideInInspector]
		[UFGroup("SelectThisResource")]
		[FormerlySerializedAs("_SelectThisResourcebutton")]
		protected Button _SelectThisResourceButton;
		
		/// <summary>
		/// DefaultIdentifier will provide your models with the default identifier
		/// that is specified in the MVVM Designer
		/// </summary>
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		/// <summary>
		/// ViewModelType will provide you access to what type of ViewModel this view should be bound to
		/// this will be the ViewModel type specificed in the view designer
		/// </summary>
		public override System.Type ViewModelType {
			get {
				return typeof(GameResourceViewModel);
			}
		}
		
		/// <summary>
		/// GameResource provides a strong typed instance of ViewModel
		/// </summary>
		public GameResourceViewModel GameResource {
			get {
				// Casts on every access; throws InvalidCastException if a different view model
				// type is bound, and yields null when none is bound yet.
				return ((GameResourceViewModel)(ViewModelObject));
			}
		}
		
		/// <summary>
		/// Initialize the ViewModel with any properties whose values may not have been serialized.
		/// </summary>
		/// <param name="model">The model.</param>
		protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			// The cast throws InvalidCastException if the model is not a GameResourceViewModel;
			// ViewModelType tells the framework which type to create.
			var viewModelTyped = ((GameResourceViewModel)(model));
			// Copies the inspector-serialized values onto the view model so a fresh model starts
			// from what was set on the view.
			viewModelTyped.IsSelect = this._IsSelect;
			viewModelTyped.Resource = this._Resource;
		}
		
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public bool _IsSelect;
		
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public MasterResource _Resource;
		
		[UFToggleGroup("SelectThisResource")]
		[HideInInspector]
		public bool _BindSelectThisResource = true;
		
		[UFToggleGroup("IsSelect")]
		[HideInInspector]
		public bool _BindIsSelect = true;
		
		[UFToggleGroup("ReloadGameResourceView")]
		[HideInInspector]
		public bool _BindReloadGameResourceView = true;
		
		[SerializeField]
		[HideInInspector]
		[UFGroup("IsSelect")]
		[FormerlySerializedAs("_IsSelectonlyWhenChanged")]
		protected bool _IsSelectOnlyWhenChanged;
		
		[UFToggleGroup("Resource")]
		[HideInInspector]
		public bool _BindResource = true;
		
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_ResourceonlyWhenChanged")]
		[UFGroup("Resource")]
		protected bool _ResourceOnlyWhenChanged;
		
		/// <summary>
		/// Bind the GameResource observables to methods on this instance
		/// </summary>
		public override void Bind () {
			base.Bind();
			// Each Bind flag lets a scene turn off one binding without a subclass; all default to
			// true.
			if (_BindSelectThisResource) {
				// A null button reference here fails at bind time, so the button must be assigned
				// whenever this flag stays on.
				this.BindButtonToCommand<SelectThisResourceCommand>(_SelectThisResourceButton, GameResource.SelectThisResource);
			}
			if (_BindIsSelect) {
				// When the OnlyWhenChanged flag is set, the handler is skipped for repeated equal
				// values; otherwise it runs on every assignment.
				this.BindProperty<System.Boolean>(GameResource.IsSelectProperty, this.IsSelectChanged, _IsSelectOnlyWhenChanged);
			}
			if (_BindReloadGameResourceView) {
				this.BindCommandExecuted<ReloadGameResourceViewCommand>(GameResource.ReloadGameResourceView, this.ReloadGameResourceViewExecuted);
			}
			if (_BindResource) {
				this.BindProperty<MasterResource>(GameResource.ResourceProperty, this.ResourceChanged, _ResourceOnlyWhenChanged);
			}
		}
		
		/// <summary>
		/// Called when IsSelect changes on the view model
		/// </summary>
		/// <param name="arg1">The argument1.</param>
		public virtual void IsSelectChanged (System.Boolean arg1) {
		}
		
		/// <summary>
		/// Called by uFrame to execute your command
		/// </summary>
		/// <param name="command">The command.</param>
		public virtual void ReloadGameResourceViewExecuted (ReloadGameResourceViewCommand command) {
		}
		
		/// <summary>
		/// Called when Resource changes on the view model
		/// </summary>
		/// <param name="arg1">The argument1.</param>
		public virtual void ResourceChanged (MasterResource arg1) {
		}
		
		/// <summary>
		/// RaiseExecuted will send your command and notify any interested event handlers
		/// </summary>
		public virtual void ExecuteSelectThisResource () {
			// Create an instance of the command
			var cmd = new SelectThisResourceCommand() {
				Sender = this.GameResource
			};
			// Push the command onto the subject
			this.GameResource.SelectThisResource.OnNext(cmd);
		}
		
		/// <summary>
		/// RaiseExecuted will send your command and notify any interested event handlers
		/// </summary>
		public virtual void ExecuteReloadGameResourceView () {
			// Create an instance of the command
			var cmd = new ReloadGameResourceViewCommand() {
				Sender = this.GameResource
			};
			// Push the command onto the subject
			this.GameResource.ReloadGameResourceView.OnNext(cmd);
		}
	}
