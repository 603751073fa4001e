/*
 * Empty class with only a constructor; it does not derive from ViewModelCommand.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class OpenHeroStrengthenMenuCommand {
    
    public OpenHeroStrengthenMenuCommand() {
    }
}
