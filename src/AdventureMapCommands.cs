/*
 * Command types that view models raise and controllers handle through uFrame's ViewModelCommand.
 * Each handler reads the sending view model from the command's Sender. None of them carries data
 * except LoadAllMissionCommand.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM;

public class LoadMissionDataCommand : ViewModelCommand {
    public LoadMissionDataCommand()  {
	}
}

public class OnClickMissionCommand : ViewModelCommand {
    public OnClickMissionCommand()  {
	}
}

public class LoadAllMissionCompleteCommand : ViewModelCommand {
    public LoadAllMissionCompleteCommand()  {
	}
}

public class LoadAllMissionCommand : ViewModelCommand {
	private long _Argument;
    public LoadAllMissionCommand()  {
	}

	/// <summary>
	/// AdventureMapControllerBase.LoadAllMissionHandler passes this on to LoadAllMission, which
	/// looks it up as the MasterChapter id.
	/// </summary>
	public long Argument{
			get{ return this._Argument; }
			set {this._Argument = value; }
	}
}

public class MoveToChapterCommand : ViewModelCommand {
    public MoveToChapterCommand()  {
	}
}

public class LoadDataChapterCommand : ViewModelCommand {
    public LoadDataChapterCommand()  {
	}
}

public class StartMissionCommand : ViewModelCommand {
    public StartMissionCommand()  {
	}
}

public class BackToMapCommand : ViewModelCommand {
    public BackToMapCommand()  {
	}
}

public class LoadMissionShowUpCommand : ViewModelCommand {
    public LoadMissionShowUpCommand()  {
	}
}

public class LoadRewardDataCommand : ViewModelCommand {
    public LoadRewardDataCommand()  {
	}
}
