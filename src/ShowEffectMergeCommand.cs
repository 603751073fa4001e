/*
 * Empty command sent by CharFusionViewModelBase.ExecuteShowEffectMerge on its ShowEffectMerge
 * signal.
 */
using uFrame.MVVM.ViewModels;

public class ShowEffectMergeCommand : ViewModelCommand
{
} // end ShowEffectMergeCommand
