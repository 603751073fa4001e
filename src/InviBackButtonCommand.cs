/*
 * Empty command type; only the ViewModelCommand base provides its state.
 */
using uFrame.MVVM.ViewModels;

public class InviBackButtonCommand : ViewModelCommand
{
} // end InviBackButtonCommand
