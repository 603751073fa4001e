// ReSharper disable ArrangeThisQualifier
// ReSharper disable CheckNamespace
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantOverridenMember
// ReSharper disable UseNameofExpression
// TargetFrameworkVersion = 4.5
#pragma warning disable 1591 // Ignore missing XML comment warnings

using UnityEngine;
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;



/// <summary>
/// Binds the level-up confirmation's Yes and No commands to handlers that forward the sending view
/// model to two empty virtual methods.
/// </summary>
public class GuildLevelUpConfirmControllerBase : uFrame.MVVM.Controller {
		
		
		public GuildLevelUpConfirmControllerBase () {
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// Direct cast: a view model of another type throws here instead of silently skipping
			// the wiring.
			InitializeGuildLevelUpConfirm(((GuildLevelUpConfirmViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new GuildLevelUpConfirmViewModel(string.Empty);
		}
		
		public virtual void InitializeGuildLevelUpConfirm(GuildLevelUpConfirmViewModel viewModel) {
			// Each assignment replaces the slot's previous delegate rather than adding to it.
			viewModel.Yes.Action = new System.Action<YesCommand>(this.YesHandler);
			viewModel.No.Action = new System.Action<NoCommand>(this.NoHandler);
		}
		
		public virtual void Yes(GuildLevelUpConfirmViewModel viewModel) {
		}
		
		/// <summary>
		/// No has no base behaviour; subclasses supply it.
		/// </summary>
		public virtual void No(GuildLevelUpConfirmViewModel viewModel) {
		}
		
		public virtual void YesHandler(YesCommand command) {
			// An as cast, so a sender that is not a GuildLevelUpConfirmViewModel reaches Yes as
			// null.
			Yes(command.Sender as GuildLevelUpConfirmViewModel);
		}
		
		public virtual void NoHandler(NoCommand command) {
			No(command.Sender as GuildLevelUpConfirmViewModel);
		}
}
