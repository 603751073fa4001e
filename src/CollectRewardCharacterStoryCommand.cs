/*
 * Empty command object that ExecuteCollectRewardCharacterStory sends through the
 * CollectRewardCharacterStory signal.
 */
using uFrame.MVVM.ViewModels;
public class CollectRewardCharacterStoryCommand : ViewModelCommand {
}
