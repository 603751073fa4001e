/*
 * Gives a hero strengthen menu view four methods, each of which pushes a new command through
 * OnNext with the HeroStrengthenMenuViewModel as Sender. There are no buttons or toggles, so Bind
 * adds nothing beyond the base binding, and these commands are raised only by calling the methods.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;


public class HeroStrengthenMenuViewBase : uFrame.MVVM.Views.ViewBase {

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(HeroStrengthenMenuViewModel);
        }
    }
    
    /// <summary>
    /// Casts on every read. A view model of another type throws InvalidCastException, and a null
    /// one makes the Execute methods throw NullReferenceException.
    /// </summary>
    public HeroStrengthenMenuViewModel HeroStrengthenMenu {
        get {
            return (HeroStrengthenMenuViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
                
    public virtual void ExecuteOpenHeroRankUp() {
        this.HeroStrengthenMenu.OpenHeroRankUp.OnNext(new OpenHeroRankUpCommand() {
            Sender = this.HeroStrengthenMenu,
        });
    }
                
    /// <summary>
    /// Follows the same pattern as the other Execute methods, sending a fresh BackToHeroMenuCommand
    /// on each call.
    /// </summary>
    public virtual void ExecuteBackToHeroMenu() {
        this.HeroStrengthenMenu.BackToHeroMenu.OnNext(new BackToHeroMenuCommand() {
            Sender = this.HeroStrengthenMenu,
        });
    }
                
    public virtual void ExecuteOpenHeroOverLimit() {
        this.HeroStrengthenMenu.OpenHeroOverLimit.OnNext(new OpenHeroOverLimitCommand() {
            Sender = this.HeroStrengthenMenu,
        });
    }
                
    public virtual void ExecuteOpenHeroFusion() {
        this.HeroStrengthenMenu.OpenHeroFusion.OnNext(new OpenHeroFusionCommand() {
            Sender = this.HeroStrengthenMenu,
        });
    }
}
