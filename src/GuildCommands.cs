using uFrame.MVVM.ViewModels;

public partial class SearchGuildCommand : ViewModelCommand { 
}
public partial class GuildDelegateCommand : ViewModelCommand { 
}
public partial class CheckInCommand : ViewModelCommand { 
}
public partial class LoadListGuildWarCommand : ViewModelCommand { 
}
public partial class GuildDeleteCommand : ViewModelCommand { 
}
public partial class CancelRequestCommand : ViewModelCommand { 
}
public partial class ShowNewbiePopupCommand : ViewModelCommand { 
}
public partial class LeaveGuildCommand : ViewModelCommand { 
}
public partial class CheckShowGuildNewbieCommand : ViewModelCommand { 
}
public partial class GetGuildScreenStatusCommand : ViewModelCommand { 
}
public partial class AutoJoinGuildCommand : ViewModelCommand { 
}
public partial class ShowPopupSelectIconCommand : ViewModelCommand { 
}
public partial class ResignSubLeaderCommand : ViewModelCommand { 
}
public partial class GuildHistoryCommand : ViewModelCommand { 
}
public partial class SortCheckInDescendingCommand : ViewModelCommand { 
}
public partial class CreateGuildCommand : ViewModelCommand { 
}
public partial class LoadListIconCommand : ViewModelCommand { 
}
public partial class CheckNotificationCommand : ViewModelCommand { 
}
