/*
 * A plain empty class; unlike its neighbours, it derives from no ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;
public class OpenMailBoxCommand {
}
