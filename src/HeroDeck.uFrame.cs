/*
 * Supplies the concrete deck subsystem loader, which adds nothing to the base loader, plus two
 * payload-free hero deck commands.
 */
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class DeckSubSystemLoader : DeckSubSystemLoaderBase { 

	public override void Load() {
		base.Load();
	}
}

public class LoadHeroDeckCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
}

public class LoadHeroDeckDoneCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
}
