/*
 * Empty class with no base type, unlike the commands that derive from ViewModelCommand.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ChangeCurrencyCommand {
}
