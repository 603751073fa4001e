/*
 * Command sent on CharFusionViewModelBase's ShowEffectStart signal; its body is empty.
 */
using uFrame.MVVM.ViewModels;

public class ShowEffectStartCommand : ViewModelCommand
{
} // end ShowEffectStartCommand
