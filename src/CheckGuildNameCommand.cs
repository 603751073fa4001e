/*
 * Field-less command type; any data travels through view model properties instead.
 */
using uFrame.MVVM.ViewModels;

public class CheckGuildNameCommand : ViewModelCommand
{
}
