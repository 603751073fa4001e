/*
 * Handles the settings panel's buttons by publishing open and close commands for popups and
 * screens. The login-reward entry works differently: it enqueues an action on HomeService that
 * looks up today's reward and either opens the reward popup or finishes at once. After queuing, it
 * checks the daily login-event queue and processes the home queue.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the SettingPanel ViewModel
/// </summary>
public class SettingPanelController : SettingPanelControllerBase
{
	public SettingPanelController()
	{
	}


	public override void InitializeSettingPanel(SettingPanelViewModel viewModel)
	{
		base.InitializeSettingPanel(viewModel);
	}
	public override void Close(SettingPanelViewModel viewModel)
	{
		base.Close(viewModel);
		this.uFrame().Publish(new ClosePopupCommand
		{
			ContentType = typeof(SettingPanelViewModel)
		});
	}
	public override void OnShow(SettingPanelViewModel viewModel)
	{
		base.OnShow(viewModel);
	}
	public override void OpenSetting(SettingPanelViewModel viewModel)
	{
		base.OpenSetting(viewModel);
		this.uFrame().Publish(new OpenPopupCommand
		{
			ContentType = typeof(SettingPopupViewModel)
		});
	}
	public override void OpenLoginReward(SettingPanelViewModel viewModel)
	{
		base.OpenLoginReward(viewModel);
		Service<HomeService>.Instance.QueueAction(callbackFinish =>
						{
							// On success, callbackFinish is held until the popup's AfterClose,
							// which first publishes HideLoginRewardCommand. On either branch the
							// queued action ends through a single callbackFinish call.
							Service<LoginRewardService>.Instance.GetTodayReward((ok, master, index) =>
							{
								// When the today-reward lookup reports failure, no popup opens and
								// callbackFinish is called at once.
								if (ok)
								{
									this.uFrame().Publish(new OpenPopupCommand
									{
										ContentType = typeof(LoginRewardMenuViewModel),
										AfterClose = vm =>
										{
											this.uFrame().Publish(new HideLoginRewardCommand());
											callbackFinish();
										}
									});
								}
								else
								{
									callbackFinish();
								}
							});
						});
		// These calls run after the action is queued, so the login-reward action is already in the
		// home queue when ProcessQueue starts.
		Service<DailyService>.Instance.CheckLoginEventRewardQueue(false);
		Service<HomeService>.Instance.ProcessQueue(null);
	}
	public override void OpenDungeonSchedule(SettingPanelViewModel viewModel)
	{
		base.OpenDungeonSchedule(viewModel);
		this.uFrame().Publish(new OpenPopupCommand
		{
			ContentType = typeof(DungeonSchedulePopupViewModel)
		});
	}
	public override void OpenDocumentary(SettingPanelViewModel viewModel)
	{
		base.OpenDocumentary(viewModel);
		this.uFrame().Publish(new OpenScreenCommand
		{
			ContentType = typeof(StoryMenuViewModel)
		});
	}
	public override void OpenHelp(SettingPanelViewModel viewModel)
	{
		base.OpenHelp(viewModel);
		this.uFrame().Publish(new OpenPopupCommand
		{
			ContentType = typeof(HelpMenuViewModel)
		});
	}
}
