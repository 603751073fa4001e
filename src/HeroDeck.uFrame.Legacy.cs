/*
 * Declares the command types used by the deck view models' signals. Most carry no data;
 * SelectBattleDeckSlotCommand carries a string and ClickBattleDeckSlotCommand carries the clicked
 * slot view model. The last seven classes do not derive from ViewModelCommand.
 */
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.ViewModels;
public class LoadBattleDeckCommand : ViewModelCommand {
	}

public class DisbandDeckCommand : ViewModelCommand {
	}

public class AutoFormationCommand : ViewModelCommand {
	}

public class OpenFormationCommand : ViewModelCommand {
	}

public class SelectBattleDeckSlotCommand : ViewModelCommand {
	    private string _Argument;

		public string Argument {
			get {
				return _Argument;
			}
			set {
				_Argument = value;				
			}
		}
	}

public class ClickBattleDeckSlotCommand : ViewModelCommand {
	    private HeroDeckSlotViewModel _Argument;

		/// <summary>
		/// HeroDeckController ignores commands whose Argument is null, so a click only acts when
		/// this slot view model is set.
		/// </summary>
		public HeroDeckSlotViewModel Argument {
			get {
				return _Argument;
			}
			set {
				_Argument = value;				
			}
		}
	}

public class LoadCurrentDeckCommand : ViewModelCommand {
	}

public class PagingBattleDeckCommand : ViewModelCommand {
	}

public class PreviousBattleDeckCommand : ViewModelCommand {
	}

public class NextBattleDeckCommand : ViewModelCommand {
	}

public class LoadBattleDeckDoneCommand : ViewModelCommand {
	}

/// <summary>
/// These command types, together with StartBattleCommand, are the signal types of
/// HeroBattleDeckPrepareViewModelBase.
/// </summary>
public class LoadBattlePrepareCommand : ViewModelCommand {
	}

public class RefeshLeaderSkillDescriptionCommand : ViewModelCommand {
	}

public class HelpBattlePrepareCommand : ViewModelCommand {
	}

public class LoadBattlePrepareDoneCommand : ViewModelCommand {
	}

public class LoadHeroDeckSlotCommand : ViewModelCommand {
	}

public class ClickHeroDeckSlotCommand : ViewModelCommand {
	}

public class AddInDeckCommand {
}

public class LoadDeckCommand {
}

public class LoadHeroDoneCommand {
}

public class OpenHeroDeckManagerCommand {
}

public class RemoveInDeckCommand {
}

public class ResetSummonFriendsCommand {
}

public class UpdateDeckCommand {
}
