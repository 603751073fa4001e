/*
 * Links a SoulStrengThenViewModel to a view built around the single CharAbsorb command.
 * ExecuteCharAbsorb sends a new CharAbsorbCommand with the model as Sender, and Bind attaches
 * CharAbsorbExecuted to the same CharAbsorb stream when _BindCharAbsorb is set. No inspector
 * fields seed the model.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.IOC;
public class SoulStrengThenViewBase : ViewBase {
    
    #region Fields
    
    #endregion

    #region Availables Properties and Triggers
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    
    
    // Start IProvideBindings Implementation
    
    public override Type ViewModelType {
        get {
            return typeof(SoulStrengThenViewModel);
        }
    }
    
    /// <summary>
    /// Null before a model is attached, in which case ExecuteCharAbsorb, and Bind with its toggle
    /// set, throw NullReferenceException; a model of another type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public SoulStrengThenViewModel SoulStrengThen {
        get {
            return ((SoulStrengThenViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    // Start IBindableView Implementation
    public override void Bind() {
        base.Bind();
        if (_BindCharAbsorb) {
            this.BindCommandExecuted(this.SoulStrengThen.CharAbsorb, this.CharAbsorbExecuted);
        }
    }
    #endregion

    #region Commands
    
    // Start ICommandBinder Implementation
    [HideInInspector()]
    [UFToggleGroup("CharAbsorb")]
    public bool _BindCharAbsorb = true;
    /// <summary>
    /// Empty by default; a subclass overrides it to react to each CharAbsorb command, receiving the
    /// command with its Sender.
    /// </summary>
    public virtual void CharAbsorbExecuted(CharAbsorbCommand command) {
    }
    
    public virtual void ExecuteCharAbsorb() {
        this.SoulStrengThen.CharAbsorb.OnNext(new CharAbsorbCommand() {
            Sender = this.SoulStrengThen});
    }
    #endregion
}
