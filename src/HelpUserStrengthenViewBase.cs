/*
 * Base view for a help screen with four triggers: continue, hero menu, back and gacha top. Each
 * trigger pushes a new command, with this view model as Sender, into the matching command stream
 * of HelpUserStrengthenViewModel. No properties are serialized or bound, so initialization and
 * binding only call the base.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class HelpUserStrengthenViewBase : ViewBase {
    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(HelpUserStrengthenViewModel);
        }
    }

    public HelpUserStrengthenViewModel HelpUserStrengthen { 
        get {
            // Direct cast of ViewModelObject, which relies on the attached model matching
            // ViewModelType.
            return ((HelpUserStrengthenViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }

    public override void Bind() {
        base.Bind();
    }

    #region Execute Commands
    /// <summary>
    /// Every call sends a new command object, so each call reaches subscribers.
    /// </summary>
    public virtual void ExecuteOnContinue() {
        this.HelpUserStrengthen.OnContinue.OnNext(new OnContinueCommand() {
                    Sender = this.HelpUserStrengthen});
    }
    
    public virtual void ExecuteOnHeroMenu() {
        this.HelpUserStrengthen.OnHeroMenu.OnNext(new OnHeroMenuCommand() {
                    Sender = this.HelpUserStrengthen});
    }
    
    public virtual void ExecuteOnBack() {
        this.HelpUserStrengthen.OnBack.OnNext(new OnBackCommand() {
                    Sender = this.HelpUserStrengthen});
    }
    
    public virtual void ExecuteOnGachaTop() {
        this.HelpUserStrengthen.OnGachaTop.OnNext(new OnGachaTopCommand() {
                    Sender = this.HelpUserStrengthen});
    }
    #endregion
}
