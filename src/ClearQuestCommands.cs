/*
 * Two payload-free command types, sent by the clear-quest view model's CloseClearQuest and
 * OnQuestPage signals.
 */
using UnityEngine;

public class CloseClearQuestCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public CloseClearQuestCommand()
    {
    }
}

public class OnQuestPageCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OnQuestPageCommand()
    {
    }
}
