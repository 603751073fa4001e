/*
 * Empty ViewModelCommand subclass; only its type distinguishes it from other commands.
 */
using uFrame.MVVM.ViewModels;
public class LoadSenarioMenuCommand : ViewModelCommand {
}
