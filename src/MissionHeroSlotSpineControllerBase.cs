/*
 * Base controller for MissionHeroSlotSpineViewModel. Initialize casts the view model and calls a
 * virtual initializer that does nothing, and CreateEmpty builds a view model with an empty string
 * argument.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

public class MissionHeroSlotSpineControllerBase : uFrame.MVVM.Controller
{
    public MissionHeroSlotSpineControllerBase () {}
    public override void Initialize (ViewModel viewModel) {
        base.Initialize (viewModel);

        InitializeMissionHeroSlotSpine( (MissionHeroSlotSpineViewModel)viewModel );
    }

    public override ViewModel CreateEmpty () {
        return new MissionHeroSlotSpineViewModel(string.Empty);
    }

    public virtual void InitializeMissionHeroSlotSpine ( MissionHeroSlotSpineViewModel viewModel ) {
		
    }

}
