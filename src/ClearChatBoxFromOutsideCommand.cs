/*
 * Parameterless command type with no data beyond its ViewModelCommand base.
 */
using uFrame.MVVM.ViewModels;

    public class ClearChatBoxFromOutsideCommand : ViewModelCommand
    {
        public ClearChatBoxFromOutsideCommand()
        {
        }
    }
