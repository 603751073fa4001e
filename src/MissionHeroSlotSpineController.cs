/*
 * A controller that adds nothing to its base. Its initializer only calls the base initializer,
 * which binds no commands.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UniRx;

public class MissionHeroSlotSpineController : MissionHeroSlotSpineControllerBase
{
    public MissionHeroSlotSpineController () {}

	#region Implement

    public override void InitializeMissionHeroSlotSpine(MissionHeroSlotSpineViewModel viewModel)
    {
        base.InitializeMissionHeroSlotSpine(viewModel);
    }
	
	#endregion
}
