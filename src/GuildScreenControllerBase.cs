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
/// Central guild screen controller: Initialize binds each of the screen view model's command slots
/// to a handler. Every handler forwards the command's sender, cast with as, to a virtual method of
/// the same name. Each of those methods has an empty base body, so all screen behaviour comes from
/// subclass overrides.
/// </summary>
public class GuildScreenControllerBase : uFrame.MVVM.Controller {
		
		
		public GuildScreenControllerBase () {
		}
		
		public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			base.Initialize(viewModel);
			// Base setup runs first; the direct cast then throws InvalidCastException for any view
			// model that is not a GuildScreenViewModel.
			InitializeGuildScreen(((GuildScreenViewModel)(viewModel)));
		}
		
		public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
			// Supplies a blank screen view model, built with an empty string argument, when the
			// framework needs one.
			return new GuildScreenViewModel(string.Empty);
		}
		
		public virtual void InitializeGuildScreen(GuildScreenViewModel viewModel) {
			// Every assignment below targets a different slot, so the order of these lines does
			// not matter; each replaces the slot's previous delegate.
			viewModel.SearchGuild.Action = new System.Action<SearchGuildCommand>(this.SearchGuildHandler);
			// GuildDelegate and UpdateDelegate are separate commands bound to separate handlers;
			// nothing in this class links them.
			viewModel.GuildDelegate.Action = new System.Action<GuildDelegateCommand>(this.GuildDelegateHandler);
			// CheckInCommand is also wired for member rows; only commands raised through this
			// screen view model's CheckIn slot arrive here.
			viewModel.CheckIn.Action = new System.Action<CheckInCommand>(this.CheckInHandler);
			viewModel.LoadListGuildWar.Action = new System.Action<LoadListGuildWarCommand>(this.LoadListGuildWarHandler);
			viewModel.GuildDelete.Action = new System.Action<GuildDeleteCommand>(this.GuildDeleteHandler);
			viewModel.CancelRequest.Action = new System.Action<CancelRequestCommand>(this.CancelRequestHandler);
			// ShowNewbiePopup and CheckShowGuildNewbie are bound independently; the base sets no
			// condition between them.
			viewModel.ShowNewbiePopup.Action = new System.Action<ShowNewbiePopupCommand>(this.ShowNewbiePopupHandler);
			viewModel.LeaveGuild.Action = new System.Action<LeaveGuildCommand>(this.LeaveGuildHandler);
			viewModel.CheckShowGuildNewbie.Action = new System.Action<CheckShowGuildNewbieCommand>(this.CheckShowGuildNewbieHandler);
			// GetGuildScreenStatus has no base behaviour, so it does nothing until overridden.
			viewModel.GetGuildScreenStatus.Action = new System.Action<GetGuildScreenStatusCommand>(this.GetGuildScreenStatusHandler);
			viewModel.AutoJoinGuild.Action = new System.Action<AutoJoinGuildCommand>(this.AutoJoinGuildHandler);
			// ShowPopupSelectIcon and HidePopupSelectIcon form a pair, but the base tracks no open
			// or closed state.
			viewModel.ShowPopupSelectIcon.Action = new System.Action<ShowPopupSelectIconCommand>(this.ShowPopupSelectIconHandler);
			viewModel.ResignSubLeader.Action = new System.Action<ResignSubLeaderCommand>(this.ResignSubLeaderHandler);
			viewModel.GuildHistory.Action = new System.Action<GuildHistoryCommand>(this.GuildHistoryHandler);
			// The four sort commands, for check-in and login in each direction, each get their own
			// handler; no sort order is stored here.
			viewModel.SortCheckInDescending.Action = new System.Action<SortCheckInDescendingCommand>(this.SortCheckInDescendingHandler);
			// CreateGuild, CheckGuildName and SelectCreateIcon are independent commands; the base
			// enforces no calling order among them.
			viewModel.CreateGuild.Action = new System.Action<CreateGuildCommand>(this.CreateGuildHandler);
			viewModel.LoadListIcon.Action = new System.Action<LoadListIconCommand>(this.LoadListIconHandler);
			// CheckNotification, like every slot, is bound on each Initialize call; initializing
			// the same view model again rebinds it to this controller.
			viewModel.CheckNotification.Action = new System.Action<CheckNotificationCommand>(this.CheckNotificationHandler);
			viewModel.ShowReward.Action = new System.Action<ShowRewardCommand>(this.ShowRewardHandler);
			// LoadListCastleRush and OpenCastleRush are bound separately, like LoadListGuildWar
			// above.
			viewModel.LoadListCastleRush.Action = new System.Action<LoadListCastleRushCommand>(this.LoadListCastleRushHandler);
			viewModel.SortLoginDescending.Action = new System.Action<SortLoginDescendingCommand>(this.SortLoginDescendingHandler);
			// CollectReward and ShowReward share no state in the base class.
			viewModel.CollectReward.Action = new System.Action<CollectRewardCommand>(this.CollectRewardHandler);
			viewModel.LoadMemberList.Action = new System.Action<LoadMemberListCommand>(this.LoadMemberListHandler);
			viewModel.UpdateNotice.Action = new System.Action<UpdateNoticeCommand>(this.UpdateNoticeHandler);
			viewModel.UpdateAbout.Action = new System.Action<UpdateAboutCommand>(this.UpdateAboutHandler);
			// LoadListCheckIn, LoadListHistory and LoadMemberList are separate loaders bound to
			// separate handlers.
			viewModel.LoadListCheckIn.Action = new System.Action<LoadListCheckInCommand>(this.LoadListCheckInHandler);
			// The request commands, RefuseRequest, CancelRequest, ResetRequestOut and the two
			// request list loaders, each have their own slot and handler.
			viewModel.RefuseRequest.Action = new System.Action<RefuseRequestCommand>(this.RefuseRequestHandler);
			viewModel.LoadListRequestOut.Action = new System.Action<LoadListRequestOutCommand>(this.LoadListRequestOutHandler);
			// The icon commands AcceptIcon, UpdateIcon, LoadListIcon and SelectCreateIcon are all
			// wired separately.
			viewModel.AcceptIcon.Action = new System.Action<AcceptIconCommand>(this.AcceptIconHandler);
			viewModel.GuildLevelUp.Action = new System.Action<GuildLevelUpCommand>(this.GuildLevelUpHandler);
			viewModel.UpdateAutoAccept.Action = new System.Action<UpdateAutoAcceptCommand>(this.UpdateAutoAcceptHandler);
			viewModel.OpenCastleRush.Action = new System.Action<OpenCastleRushCommand>(this.OpenCastleRushHandler);
			viewModel.UpdateDelegate.Action = new System.Action<UpdateDelegateCommand>(this.UpdateDelegateHandler);
			viewModel.CheckGuildName.Action = new System.Action<CheckGuildNameCommand>(this.CheckGuildNameHandler);
			viewModel.SortLoginAscending.Action = new System.Action<SortLoginAscendingCommand>(this.SortLoginAscendingHandler);
			viewModel.ResetRequestOut.Action = new System.Action<ResetRequestOutCommand>(this.ResetRequestOutHandler);
			viewModel.LoadListHistory.Action = new System.Action<LoadListHistoryCommand>(this.LoadListHistoryHandler);
			viewModel.SelectCreateIcon.Action = new System.Action<SelectCreateIconCommand>(this.SelectCreateIconHandler);
			viewModel.LoadListRequestIn.Action = new System.Action<LoadListRequestInCommand>(this.LoadListRequestInHandler);
			viewModel.SortCheckInAscending.Action = new System.Action<SortCheckInAscendingCommand>(this.SortCheckInAscendingHandler);
			viewModel.UpdateIcon.Action = new System.Action<UpdateIconCommand>(this.UpdateIconHandler);
			// Final binding; a subclass that overrides InitializeGuildScreen without calling base
			// leaves these slots unbound by this class.
			viewModel.HidePopupSelectIcon.Action = new System.Action<HidePopupSelectIconCommand>(this.HidePopupSelectIconHandler);
		}
		
		/// <summary>
		/// Empty in the base, like every typed method below; a subclass override is the only place
		/// behaviour is added.
		/// </summary>
		public virtual void SearchGuild(GuildScreenViewModel viewModel) {
		}
		
		public virtual void GuildDelegate(GuildScreenViewModel viewModel) {
		}
		
		/// <summary>
		/// Receives the screen view model; the member-row CheckIn lives on a different controller
		/// and view-model type.
		/// </summary>
		public virtual void CheckIn(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LoadListGuildWar(GuildScreenViewModel viewModel) {
		}
		
		public virtual void GuildDelete(GuildScreenViewModel viewModel) {
		}
		
		public virtual void CancelRequest(GuildScreenViewModel viewModel) {
		}
		
		public virtual void ShowNewbiePopup(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LeaveGuild(GuildScreenViewModel viewModel) {
		}
		
		public virtual void CheckShowGuildNewbie(GuildScreenViewModel viewModel) {
		}
		
		/// <summary>
		/// Returns nothing, so any result can only travel through side effects such as changes to
		/// the view model.
		/// </summary>
		public virtual void GetGuildScreenStatus(GuildScreenViewModel viewModel) {
		}
		
		public virtual void AutoJoinGuild(GuildScreenViewModel viewModel) {
		}
		
		public virtual void ShowPopupSelectIcon(GuildScreenViewModel viewModel) {
		}
		
		public virtual void ResignSubLeader(GuildScreenViewModel viewModel) {
		}
		
		public virtual void GuildHistory(GuildScreenViewModel viewModel) {
		}
		
		/// <summary>
		/// The descending and ascending check-in sorts are two unrelated empty methods; overriding
		/// one leaves the other inert.
		/// </summary>
		public virtual void SortCheckInDescending(GuildScreenViewModel viewModel) {
		}
		
		public virtual void CreateGuild(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LoadListIcon(GuildScreenViewModel viewModel) {
		}
		
		public virtual void CheckNotification(GuildScreenViewModel viewModel) {
		}
		
		/// <summary>
		/// ShowReward and CollectReward are separate empty methods; overriding one does not supply
		/// the other.
		/// </summary>
		public virtual void ShowReward(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LoadListCastleRush(GuildScreenViewModel viewModel) {
		}
		
		/// <summary>
		/// The login sorts follow the same split as the check-in sorts.
		/// </summary>
		public virtual void SortLoginDescending(GuildScreenViewModel viewModel) {
		}
		
		public virtual void CollectReward(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LoadMemberList(GuildScreenViewModel viewModel) {
		}
		
		public virtual void UpdateNotice(GuildScreenViewModel viewModel) {
		}
		
		public virtual void UpdateAbout(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LoadListCheckIn(GuildScreenViewModel viewModel) {
		}
		
		public virtual void RefuseRequest(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LoadListRequestOut(GuildScreenViewModel viewModel) {
		}
		
		public virtual void AcceptIcon(GuildScreenViewModel viewModel) {
		}
		
		/// <summary>
		/// GuildLevelUpConfirmControllerBase is a separate controller with its own view model;
		/// nothing here connects the two.
		/// </summary>
		public virtual void GuildLevelUp(GuildScreenViewModel viewModel) {
		}
		
		public virtual void UpdateAutoAccept(GuildScreenViewModel viewModel) {
		}
		
		/// <summary>
		/// Empty until overridden, as with LoadListCastleRush.
		/// </summary>
		public virtual void OpenCastleRush(GuildScreenViewModel viewModel) {
		}
		
		public virtual void UpdateDelegate(GuildScreenViewModel viewModel) {
		}
		
		public virtual void CheckGuildName(GuildScreenViewModel viewModel) {
		}
		
		public virtual void SortLoginAscending(GuildScreenViewModel viewModel) {
		}
		
		public virtual void ResetRequestOut(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LoadListHistory(GuildScreenViewModel viewModel) {
		}
		
		public virtual void SelectCreateIcon(GuildScreenViewModel viewModel) {
		}
		
		public virtual void LoadListRequestIn(GuildScreenViewModel viewModel) {
		}
		
		public virtual void SortCheckInAscending(GuildScreenViewModel viewModel) {
		}
		
		public virtual void UpdateIcon(GuildScreenViewModel viewModel) {
		}
		
		/// <summary>
		/// Last typed method; like the rest, an override receives null when the command's sender
		/// was not a GuildScreenViewModel.
		/// </summary>
		public virtual void HidePopupSelectIcon(GuildScreenViewModel viewModel) {
		}
		
		public virtual void SearchGuildHandler(SearchGuildCommand command) {
			// The as cast means a sender of any other type reaches SearchGuild as null rather than
			// throwing.
			SearchGuild(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void GuildDelegateHandler(GuildDelegateCommand command) {
			GuildDelegate(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void CheckInHandler(CheckInCommand command) {
			// Same command type as the member-row handler, but this cast targets
			// GuildScreenViewModel, so a row sender would arrive as null.
			CheckIn(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LoadListGuildWarHandler(LoadListGuildWarCommand command) {
			LoadListGuildWar(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void GuildDeleteHandler(GuildDeleteCommand command) {
			// Forwards straight away; this handler adds no confirmation or check of its own.
			GuildDelete(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void CancelRequestHandler(CancelRequestCommand command) {
			CancelRequest(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void ShowNewbiePopupHandler(ShowNewbiePopupCommand command) {
			ShowNewbiePopup(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LeaveGuildHandler(LeaveGuildCommand command) {
			// Like every handler here, LeaveGuildHandler is virtual, so an override that skips
			// LeaveGuild also skips its typed override.
			LeaveGuild(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void CheckShowGuildNewbieHandler(CheckShowGuildNewbieCommand command) {
			CheckShowGuildNewbie(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void GetGuildScreenStatusHandler(GetGuildScreenStatusCommand command) {
			GetGuildScreenStatus(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void AutoJoinGuildHandler(AutoJoinGuildCommand command) {
			// Only the sender is passed on; any other data the command carries is not forwarded to
			// AutoJoinGuild.
			AutoJoinGuild(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void ShowPopupSelectIconHandler(ShowPopupSelectIconCommand command) {
			ShowPopupSelectIcon(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void ResignSubLeaderHandler(ResignSubLeaderCommand command) {
			ResignSubLeader(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void GuildHistoryHandler(GuildHistoryCommand command) {
			GuildHistory(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void SortCheckInDescendingHandler(SortCheckInDescendingCommand command) {
			SortCheckInDescending(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void CreateGuildHandler(CreateGuildCommand command) {
			// CreateGuild receives only the view model, so whatever input it needs must be read
			// from that view model.
			CreateGuild(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LoadListIconHandler(LoadListIconCommand command) {
			// Forwards only the sender to LoadListIcon; the command object itself is discarded.
			LoadListIcon(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void CheckNotificationHandler(CheckNotificationCommand command) {
			CheckNotification(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void ShowRewardHandler(ShowRewardCommand command) {
			ShowReward(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LoadListCastleRushHandler(LoadListCastleRushCommand command) {
			LoadListCastleRush(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void SortLoginDescendingHandler(SortLoginDescendingCommand command) {
			SortLoginDescending(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void CollectRewardHandler(CollectRewardCommand command) {
			// Command data other than Sender is dropped here too.
			CollectReward(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LoadMemberListHandler(LoadMemberListCommand command) {
			LoadMemberList(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void UpdateNoticeHandler(UpdateNoticeCommand command) {
			// UpdateNotice and UpdateAbout each forward independently; neither handler touches the
			// other's method.
			UpdateNotice(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void UpdateAboutHandler(UpdateAboutCommand command) {
			UpdateAbout(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LoadListCheckInHandler(LoadListCheckInCommand command) {
			LoadListCheckIn(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void RefuseRequestHandler(RefuseRequestCommand command) {
			RefuseRequest(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LoadListRequestOutHandler(LoadListRequestOutCommand command) {
			LoadListRequestOut(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void AcceptIconHandler(AcceptIconCommand command) {
			// AcceptIcon receives null if the sender is not a GuildScreenViewModel.
			AcceptIcon(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void GuildLevelUpHandler(GuildLevelUpCommand command) {
			GuildLevelUp(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void UpdateAutoAcceptHandler(UpdateAutoAcceptCommand command) {
			// Only the sender travels to UpdateAutoAccept.
			UpdateAutoAccept(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void OpenCastleRushHandler(OpenCastleRushCommand command) {
			OpenCastleRush(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void UpdateDelegateHandler(UpdateDelegateCommand command) {
			UpdateDelegate(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void CheckGuildNameHandler(CheckGuildNameCommand command) {
			// CheckGuildName returns nothing, so any outcome has to be reported through the view
			// model or other side effects.
			CheckGuildName(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void SortLoginAscendingHandler(SortLoginAscendingCommand command) {
			SortLoginAscending(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void ResetRequestOutHandler(ResetRequestOutCommand command) {
			ResetRequestOut(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LoadListHistoryHandler(LoadListHistoryCommand command) {
			LoadListHistory(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void SelectCreateIconHandler(SelectCreateIconCommand command) {
			// SelectCreateIcon and UpdateIcon are distinct handlers, and in the base this one does
			// not call the update path.
			SelectCreateIcon(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void LoadListRequestInHandler(LoadListRequestInCommand command) {
			LoadListRequestIn(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void SortCheckInAscendingHandler(SortCheckInAscendingCommand command) {
			SortCheckInAscending(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void UpdateIconHandler(UpdateIconCommand command) {
			UpdateIcon(command.Sender as GuildScreenViewModel);
		}
		
		public virtual void HidePopupSelectIconHandler(HidePopupSelectIconCommand command) {
			// An override of this handler that does not call HidePopupSelectIcon bypasses the
			// typed method.
			HidePopupSelectIcon(command.Sender as GuildScreenViewModel);
		}
}
