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
/// Connects the reward popup's LoadList and Close commands to handlers that pass the sending view
/// model to empty virtual methods.
/// </summary>
public class GuildRewardPopupControllerBase : uFrame.MVVM.Controller {
		
		
		public GuildRewardPopupControllerBase () {
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// Throws on a view model of any other type, because the cast is direct.
			InitializeGuildRewardPopup(((GuildRewardPopupViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			return new GuildRewardPopupViewModel(string.Empty);
		}
		
		public virtual void InitializeGuildRewardPopup(GuildRewardPopupViewModel viewModel) {
			viewModel.LoadList.Action = new System.Action<LoadListCommand>(this.LoadListHandler);
			// CloseCommand is shared with the info popup controller; binding it to this view
			// model's slot keeps the two apart.
			viewModel.Close.Action = new System.Action<CloseCommand>(this.CloseHandler);
		}
		
		/// <summary>
		/// Nothing happens on LoadList until a subclass overrides it.
		/// </summary>
		public virtual void LoadList(GuildRewardPopupViewModel viewModel) {
		}
		
		public virtual void Close(GuildRewardPopupViewModel viewModel) {
		}
		
		public virtual void LoadListHandler(LoadListCommand command) {
			// Non-matching senders reach LoadList as null through the as cast.
			LoadList(command.Sender as GuildRewardPopupViewModel);
		}
		
		public virtual void CloseHandler(CloseCommand command) {
			Close(command.Sender as GuildRewardPopupViewModel);
		}
}
