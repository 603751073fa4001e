using uFrame.Kernel;

/// <summary>
/// The raid boss a mission or dungeon has just found: kept until the raid check of the task
/// sequence shows its intro, or until the clear-quest popup leads elsewhere and discards it.
/// </summary>
public class RaidService : Service<RaidService>
{
    public RaidStage newRaid { get; set; }

    public void HasNewRaid(RaidStage raid)
    {
        newRaid = raid;
    }

    /// <summary>
    /// The raid check of the task sequence: a raid found and not yet shown opens the raid intro,
    /// and the check is done when the intro closes; with none, or during a tutorial, it is done at
    /// once.
    /// </summary>
    public void CheckConfirmRaid()
    {
        if (newRaid != null && !Service<TutorialService>.Instance.IsWaitingOrRunningTutorial())
        {
            RaidStage raid = newRaid;
            newRaid = null;
            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(RaidIntroViewModel),
                AllowBack = false,
                OnCreatedViewModel = (model) =>
                {
                    ((RaidIntroViewModel)model).RaidStage = raid;
                },
                AfterClose = (model) =>
                {
                    CheckConfirmRaidDone();
                }
            });
            return;
        }
        CheckConfirmRaidDone();
    }

    /// <summary>
    /// Opens the raid intro of the stage at once, outside the task sequence: allowBack lets the
    /// back key close it, and with ignoreTutorial it opens even while a tutorial waits or runs.
    /// </summary>
    public void OpenRaidIntro(RaidStage raid, bool allowBack, bool ignoreTutorial)
    {
        if (!ignoreTutorial && Service<TutorialService>.Instance.IsWaitingOrRunningTutorial())
        {
            return;
        }
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(RaidIntroViewModel),
            AllowBack = allowBack,
            OnCreatedViewModel = (model) =>
            {
                ((RaidIntroViewModel)model).RaidStage = raid;
            }
        });
    }

    private static void CheckConfirmRaidDone()
    {
        uFrameKernel.Instance.Publish(new CheckConfirmRaidDoneCommand());
    }
}
