/*
 * Loads a part story view model. After the base load, it marks the part unlocked when the master
 * story list has a first entry, and it sets the viewed flag from the user's unlock record for that
 * first story.
 */
using System.Linq;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Zallero.Zip.Controllers;

public class PartStoryController : PartStoryControllerBase
{
    public override void LoadPartStory(PartStoryViewModel viewModel)
    {
        base.LoadPartStory(viewModel);
        // Without a user story or its master, both flags are left as they are.
        if (viewModel.UserStory == null || viewModel.UserStory.Master == null)
            return;


        var firstStory = viewModel.UserStory.Master.StoryList.FirstOrDefault();
        if (firstStory == null)
            return;
        viewModel.IsUnlocked = true;
        viewModel.IsViewed = CheckIsViewed(firstStory, viewModel.UserStory.Master);
    }
    private bool CheckIsViewed(StoryEmbedded story, MasterUnlockStory unlockStory)
    {
        var user = Service<DocumentaryService>.Instance.GetOrCreateUserUnlockStory(unlockStory);
        var temp = user.GetStoryEmbedded(story);
        // When the user record has no entry for this story, it counts as not viewed.
        if (temp != null) {
            return temp.IsViewed;  
        }
        return false;
    }
}
