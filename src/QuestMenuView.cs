/*
 * Quest menu that plays a show animation when it becomes visible. Its buttons publish
 * OpenScreenCommand for the special mission and achievement screens.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class QuestMenuView : QuestMenuViewBase {
    public Animator AnimManager;

	protected override void InitializeViewModel(ViewModel model) {
		base.InitializeViewModel(model);
	}

	public override void Bind() {
		base.Bind();
	}
 
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // Plays the animator state named "SHOW" when visible and "IDLE" when hidden.
        AnimManager.Play(arg1 ? "SHOW" : "IDLE");
    }

    public void OpenQuestSPMission()
    {
        Debug.Log("Open SPMission");
        // Opens the special mission screen by its view model type.
        uFrameKernel.Instance.Publish(new OpenScreenCommand
        {
            ContentType = typeof(QuestSPMissionViewModel)
        });
    }

    public void OpenAchievement()
    {
        Debug.Log("Open Achievement");
        // Opens the achievement screen by its view model type.
        uFrameKernel.Instance.Publish(new OpenScreenCommand
        {
            ContentType = typeof(QuestAchievementViewModel)
        });
    }
    public void OpenQuestNewbie()
    {
        Debug.Log("Open Newbie Quest");
    }
}
