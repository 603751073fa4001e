/*
 * Holds the bindable state of the battle-deck preparation screen: two reactive properties, a
 * battle deck view model and an int stamina, plus five parameterless command signals. Bind creates
 * every signal and property object, so it must run before any accessor or Execute method is used.
 * The plain BattleDeck and Stamina accessors read and write through the P wrappers, and each
 * Execute method publishes a fresh command on its signal. FillCommands and FillProperties report
 * these members to the uFrame view-model base under their names.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class HeroBattleDeckPrepareViewModelBase : uFrame.MVVM.ViewModels.ViewModel {

	/// <summary>
	/// These backing fields stay null until Bind assigns them; the virtual properties below only
	/// read or replace them.
	/// </summary>
	private uFrame.MVVM.ViewModels.P<HeroBattleDeckViewModel> _BattleDeckProperty;

	private uFrame.MVVM.ViewModels.P<int> _StaminaProperty;

	private uFrame.MVVM.ViewModels.Signal<LoadBattlePrepareCommand> _LoadBattlePrepare;

	private uFrame.MVVM.ViewModels.Signal<RefeshLeaderSkillDescriptionCommand> _RefeshLeaderSkillDescription;

	private uFrame.MVVM.ViewModels.Signal<HelpBattlePrepareCommand> _HelpBattlePrepare;

	private uFrame.MVVM.ViewModels.Signal<StartBattleCommand> _StartBattle;

	private uFrame.MVVM.ViewModels.Signal<LoadBattlePrepareDoneCommand> _LoadBattlePrepareDone;

		public HeroBattleDeckPrepareViewModelBase(string id) : base(id) {
		}

		public virtual uFrame.MVVM.ViewModels.P<HeroBattleDeckViewModel> BattleDeckProperty {
			get {
				return _BattleDeckProperty;
			}
			set {
				_BattleDeckProperty = value;				
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<int> StaminaProperty {
			get {
				return _StaminaProperty;
			}
			set {
				_StaminaProperty = value;				
			}
		}
		
		/// <summary>
		/// Unwraps BattleDeckProperty, so reading or setting it before Bind throws a
		/// NullReferenceException because the P object does not exist yet; Stamina behaves the same
		/// way.
		/// </summary>
		public virtual HeroBattleDeckViewModel BattleDeck {
			get {
				return BattleDeckProperty.Value;
			}
			set {
				BattleDeckProperty.Value = value;
			}
		}
		
		public virtual int Stamina {
			get {
				return StaminaProperty.Value;
			}
			set {
				StaminaProperty.Value = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<LoadBattlePrepareCommand> LoadBattlePrepare {
			get {
				return _LoadBattlePrepare;
			}
			set {
				_LoadBattlePrepare = value;				
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<RefeshLeaderSkillDescriptionCommand> RefeshLeaderSkillDescription {
			get {
				return _RefeshLeaderSkillDescription;
			}
			set {
				_RefeshLeaderSkillDescription = value;				
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<HelpBattlePrepareCommand> HelpBattlePrepare {
			get {
				return _HelpBattlePrepare;
			}
			set {
				_HelpBattlePrepare = value;				
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<StartBattleCommand> StartBattle {
			get {
				return _StartBattle;
			}
			set {
				_StartBattle = value;				
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<LoadBattlePrepareDoneCommand> LoadBattlePrepareDone {
			get {
				return _LoadBattlePrepareDone;
			}
			set {
				_LoadBattlePrepareDone = value;				
			}
		}

		/// <summary>
		/// base.Bind runs first; then each signal is created with this view model as its owner, and
		/// the two P objects get this owner plus the strings BattleDeck and Stamina as their
		/// property names.
		/// </summary>
		public override void Bind() {
			base.Bind();
			LoadBattlePrepare = new Signal<LoadBattlePrepareCommand>(this);
			RefeshLeaderSkillDescription = new Signal<RefeshLeaderSkillDescriptionCommand>(this);
			HelpBattlePrepare = new Signal<HelpBattlePrepareCommand>(this);
			StartBattle = new Signal<StartBattleCommand>(this);
			LoadBattlePrepareDone = new Signal<LoadBattlePrepareDoneCommand>(this);
			_BattleDeckProperty = new P<HeroBattleDeckViewModel>(this, "BattleDeck");
			_StaminaProperty = new P<int>(this, "Stamina");
		}
		
		/// <summary>
		/// Each Execute method builds a new empty command object and pushes it through OnNext, so
		/// subscribers see one command per call; none of these commands carries any data.
		/// </summary>
		public virtual void ExecuteLoadBattlePrepare() {
			LoadBattlePrepare.OnNext(new LoadBattlePrepareCommand(){});
		}

		public virtual void ExecuteRefeshLeaderSkillDescription() {
			RefeshLeaderSkillDescription.OnNext(new RefeshLeaderSkillDescriptionCommand(){});
		}

		public virtual void ExecuteHelpBattlePrepare() {
			HelpBattlePrepare.OnNext(new HelpBattlePrepareCommand(){});
		}

		public virtual void ExecuteStartBattle() {
			StartBattle.OnNext(new StartBattleCommand(){});
		}

		public virtual void ExecuteLoadBattlePrepareDone() {
			LoadBattlePrepareDone.OnNext(new LoadBattlePrepareDoneCommand(){});
		}

		protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
			base.FillCommands(list);
			// Each entry pairs a command name with its signal and declares typeof(void) as the
			// parameter type, matching command classes that take no argument.
			list.Add(new ViewModelCommandInfo("LoadBattlePrepare", LoadBattlePrepare ) { ParameterType = typeof (void)});
			list.Add(new ViewModelCommandInfo("RefeshLeaderSkillDescription", RefeshLeaderSkillDescription ) { ParameterType = typeof (void)});
			list.Add(new ViewModelCommandInfo("HelpBattlePrepare", HelpBattlePrepare ) { ParameterType = typeof (void)});
			list.Add(new ViewModelCommandInfo("StartBattle", StartBattle ) { ParameterType = typeof (void)});
			list.Add(new ViewModelCommandInfo("LoadBattlePrepareDone", LoadBattlePrepareDone ) { ParameterType = typeof (void)});
		}

		protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
			base.FillProperties(list);
				// The first flag is set only for BattleDeck, whose value is a view model; Stamina
				// holds a plain int, so all four of its flags are false.
				list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BattleDeckProperty, true, false, false, false) );
				list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StaminaProperty, false, false, false, false) );
		}
	}
