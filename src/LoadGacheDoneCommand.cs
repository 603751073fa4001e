/*
 * ViewModelCommand subtype that declares nothing of its own, only its type.
 */
using uFrame.MVVM.ViewModels;

public class LoadGacheDoneCommand : ViewModelCommand
{
} // end LoadGacheDoneCommand
