/*
 * Field-less command class; any values come from the view model.
 */
using uFrame.MVVM.ViewModels;

public class UpdateNoticeCommand : ViewModelCommand
{
}
