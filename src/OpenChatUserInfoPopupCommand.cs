/*
 * Command carrying a ChatUserInfoData in UserInfoData, null until the sender sets it.
 */
using uFrame.MVVM.ViewModels;

    public class OpenChatUserInfoPopupCommand : ViewModelCommand
    {
        public OpenChatUserInfoPopupCommand()
        {
        }

        public ChatUserInfoData UserInfoData { get; set; }
    }
