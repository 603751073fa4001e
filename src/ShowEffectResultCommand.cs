/*
 * Payload type for CharFusionViewModelBase's ShowEffectResult signal; it declares no members.
 */
using uFrame.MVVM.ViewModels;

public class ShowEffectResultCommand : ViewModelCommand
{
} // end ShowEffectResultCommand
