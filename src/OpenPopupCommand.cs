/*
 * Layer-opening command preset for popups: the constructor sets the Popup layer type and turns on
 * IgnoreTransition.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class OpenPopupCommand : OpenLayerCommand {
    
    public OpenPopupCommand() {
        this.IgnoreTransition = true;
        this.LayerType = global::LayerType.Popup;
    }
}
