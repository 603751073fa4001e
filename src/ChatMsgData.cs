/// <summary>
/// One message of a chat channel's list, as the list's cells show it; it keeps the message's values
/// when its view model goes.
/// </summary>
public class ChatMsgData : ViewModelUframeData
{
    public int MsgId;
    public long UserId;
    public long AvatarId;
    public string Nickname;
    public string Message;
    public string Time;
    public ChatMsgType Type;
    public ChatMsgState Status;

    public ChatMsgViewModel ViewModel
    {
        get
        {
            return (ChatMsgViewModel)ViewModelBase;
        }
        set
        {
            ViewModelBase = value;
        }
    }

    protected override void CacheDataFromViewModel()
    {
        var viewModel = ViewModel;
        MsgId = viewModel.MsgId;
        UserId = viewModel.UserId;
        AvatarId = viewModel.AvatarId;
        Nickname = viewModel.Nickname;
        Message = viewModel.Message;
        Time = viewModel.Time;
        Type = viewModel.Type;
        Status = viewModel.Status;
        ViewModel = null;
    }
}
