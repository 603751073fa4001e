/*
 * Command carrying a ChannelType field, left at the enum default unless set.
 */
using uFrame.MVVM.ViewModels;

    public class ReconnectChanelCommand : ViewModelCommand
    {
        public ChannelType ChannelType;
        public ReconnectChanelCommand()
        {
        }
    }
