/*
 * Command carrying text in Content and a parameterless callback in Action, both left for the
 * sender to set.
 */
using uFrame.MVVM.ViewModels;

    public class OpenChatRetryPopupCommand : ViewModelCommand
    {
        public OpenChatRetryPopupCommand()
        {
        }

        public string Content { get; set; }
        public System.Action Action { get; set; }
    }
