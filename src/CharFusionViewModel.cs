/*
 * Adds plain public state to the generated fusion view model: a hero counter starting at zero,
 * several flags starting false, fusion and overlimit results from UserStrengthenService, and a
 * disposable Timer handle.
 */
using System;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.Attributes;

public class CharFusionViewModel : CharFusionViewModelBase
{
    public int NumberHeroAdded = 0;
    public bool EndAnim = false;
    public UserStrengthenService.FusionBLResult ResultFusion;
    public UserStrengthenService.OverlimitBLResult ResultOverLimit;
    public bool CheckExit = false;
    public IDisposable Timer;
	public bool IsDoneAnim = false;

    public CharFusionViewModel(string id) : 
            base(id)
    {
    }
}
