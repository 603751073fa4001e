/*
 * Connects a deck panel view to a PlayerMultiPanelDeckViewModel. InitializeViewModel seeds Name
 * and FormationType from serialized fields. Bind, guarded by three _Bind flags, subscribes to
 * FormationType changes, the LoadPanelDeckData command and the HeroIcons collection. Name is only
 * seeded and gets no binding. ExecuteLoadPanelDeckData pushes a command back through the view
 * model with the view model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

	/// <summary>
	/// A ViewModel wrapper class that is used in view bindings for PlayerMultiPanelDeckViewModel.
	/// </summary>
	public partial class PlayerMultiPanelDeckViewBase : uFrame.MVVM.Views.ViewBase  {
		#region Serializable Members
	
		/// <summary>
		/// Starting values read only in InitializeViewModel.
		/// </summary>
		[SerializeField]
		
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public string _Name;

		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public BattleMultiDeckType _FormationType;

		/// <summary>
		/// Passed as the last argument of the FormationType BindProperty call. FormerlySerializedAs
		/// loads values saved under the lowercase "onlyWhenChanged" name.
		/// </summary>
		[FormerlySerializedAs("_FormationTypeonlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("FormationType")]
		protected bool _FormationTypeOnlyWhenChanged = false;

		/// <summary>
		/// Passed as the parent argument of the HeroIcons collection binding, with
		/// _HeroIconsViewFirst as its view-first argument.
		/// </summary>
		[FormerlySerializedAs("_HeroIconsparent")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("HeroIcons")]
		protected Transform _HeroIconsParent;

		[FormerlySerializedAs("_HeroIconsviewFirst")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("HeroIcons")]
		protected bool _HeroIconsViewFirst = false;

		#endregion
	
		#region Public Members
	
		#region Editor Data

		/// <summary>
		/// Read once in Bind. A false flag skips that binding until Bind runs again.
		/// </summary>
		[HideInInspector]
			[UFToggleGroup("FormationType")]
			public bool _BindFormationType = true;

			[HideInInspector]
			[UFToggleGroup("LoadPanelDeckData")]
			public bool _BindLoadPanelDeckData = true;

			[HideInInspector]
			[UFToggleGroup("HeroIcons")]
			public bool _BindHeroIcons = true;

		#endregion
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
	    public override Type ViewModelType {
			get {
				return typeof(PlayerMultiPanelDeckViewModel);
			}
	    }
		
		public PlayerMultiPanelDeckViewModel PlayerMultiPanelDeck {
			get {
				// Null when no PlayerMultiPanelDeckViewModel is attached, because of the as cast.
				return ViewModelObject as PlayerMultiPanelDeckViewModel;
			}
	    }
	
		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel(model);
					// The model must be a PlayerMultiPanelDeckViewModel, otherwise vm is null and
					// the next line throws.
					var vm = model as PlayerMultiPanelDeckViewModel;
					vm.Name = _Name;
					vm.FormationType = _FormationType;
		}
		
		public override void Bind()
        {
	        base.Bind();
			
				if (_BindFormationType)
				{
					ViewBindings.BindProperty(this, PlayerMultiPanelDeck.FormationTypeProperty, FormationTypeChanged, _FormationTypeOnlyWhenChanged);
				}

				if (_BindLoadPanelDeckData)
				{
					ViewBindings.BindCommandExecuted(this, PlayerMultiPanelDeck.LoadPanelDeckData, LoadPanelDeckDataExecuted);
				}
	
				if (_BindHeroIcons)
				{
					// HeroIconsCreateView builds each icon view. HeroIconsAdded and
					// HeroIconsRemoved are the add and remove callbacks and are empty by default.
					ViewBindings.BindToViewCollection(this, PlayerMultiPanelDeck.HeroIcons, HeroIconsCreateView, HeroIconsAdded, HeroIconsRemoved, _HeroIconsParent, _HeroIconsViewFirst);
				}
        }
		
		public virtual void FormationTypeChanged(BattleMultiDeckType arg1)
		{
		}

		public virtual void LoadPanelDeckDataExecuted(LoadPanelDeckDataCommand command)
		{
		}

		public virtual ViewBase HeroIconsCreateView(ViewModel viewModel)
		{
			return InstantiateView(viewModel);
		}

		public virtual void HeroIconsAdded(ViewBase view)
		{
		}

		public virtual void HeroIconsRemoved(ViewBase view)
		{
		}


		public virtual void ExecuteLoadPanelDeckData()
		{
			// The command carries only the Sender. LoadPanelDeckDataExecuted receives it when
			// _BindLoadPanelDeckData was true at Bind.
			PlayerMultiPanelDeck.LoadPanelDeckData.OnNext(new LoadPanelDeckDataCommand() { Sender = PlayerMultiPanelDeck });
		}

		#endregion

	}
