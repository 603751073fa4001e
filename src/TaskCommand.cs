/*
 * Data-only commands for a sequence of tasks, mostly in request/done pairs. Request types derive
 * from SequenceTaskCommand and completion types from SequenceTaskDoneCommand, so either family can
 * be handled through its base type. None has behaviour: fields carry the few parameters, and the
 * constructors set the defaults.
 */
using uFrame.IOC;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class SequenceTaskCommand {
    public SequenceTaskCommand() {
    }
}
public class SequenceTaskDoneCommand {
    public SequenceTaskDoneCommand() {
    }
}
public class SequenceTaskKillCommand : SequenceTaskCommand {
    public SequenceTaskKillCommand() {
    }
}
public class SequenceTaskKillDoneCommand : SequenceTaskDoneCommand {
    public SequenceTaskKillDoneCommand() {
    }
}
public class NotifyTutorialCommand : SequenceTaskCommand {
    public TutorialTrigger Flag;
    public NotifyTutorialCommand() {
    }
}
public class NotifyTutorialDoneCommand : SequenceTaskDoneCommand {
    public NotifyTutorialDoneCommand() {
    }
}
public class NotifyTutorialTimerCommand : SequenceTaskCommand {
    public TutorialTrigger Flag;
    /// <summary>
    /// Time starts at 0.5, the same default as NotifyTutorialTimerDoneCommand.Time.
    /// </summary>
    public float Time = 0.5f;
    public NotifyTutorialTimerCommand() {
    }
}
public class NotifyTutorialTimerDoneCommand : SequenceTaskDoneCommand {
    public string Name;
    public float Time = 0.5f;
    public NotifyTutorialTimerDoneCommand() {
    }
}
public class CheckAdventureStoryCommand : SequenceTaskCommand {
    public CheckAdventureStoryCommand() {
    }
}
public class CheckAdventureStoryDoneCommand : SequenceTaskDoneCommand {
    public CheckAdventureStoryDoneCommand() {
    }
}
/// <summary>
/// IsSave defaults to true and IsShowBlackWall to false. The done command repeats ConversationId
/// and StoryType but not LocatedId or the flags.
/// </summary>
public class OpenStoryCommand : SequenceTaskCommand {
    public long ConversationId;
    public long LocatedId;
    public StoryScreenType StoryType;
    public bool IsSave;
    public bool IsShowBlackWall;
    public OpenStoryCommand() {
        IsSave = true;
        IsShowBlackWall = false;
    }
}
public class OpenStoryDoneCommand : SequenceTaskDoneCommand {
    public long ConversationId;
    public StoryScreenType StoryType;
    public OpenStoryDoneCommand() {
    }
}
public class CheckUnlockFeatureCommand : SequenceTaskCommand {
    public CheckUnlockFeatureCommand() {
    }
}
public class CheckUnlockFeatureDoneCommand : SequenceTaskDoneCommand {
    public CheckUnlockFeatureDoneCommand() {
    }
}
public class CheckClearQuestCommand : SequenceTaskCommand {
    public CheckClearQuestCommand() {
    }
}
public class CheckClearQuestDoneCommand : SequenceTaskDoneCommand {
    public CheckClearQuestDoneCommand() {
    }
}
/// <summary>
/// There is no matching done type for this request among these classes.
/// </summary>
public class CheckUserLevelUpCommand : SequenceTaskCommand {
    public CheckUserLevelUpCommand() {
    }
}
