/*
 * Links a hero menu screen's seven Unity UI buttons to commands on a HeroMenuViewModel, and offers
 * methods that raise those commands from code. Bind calls the base binding, then wires each button
 * whose matching bool toggle is true. The Execute methods do not check the toggles; each creates a
 * new command with the view model as Sender and pushes it with OnNext. ExecuteOpenMaterial has no
 * button or toggle here, so that command is raised only by calling the method.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using uFrame.MVVM.Bindings;


public class HeroMenuViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Serialized but hidden from the default inspector. FormerlySerializedAs keeps data saved
    /// under the old lowercase 'button' name, as it does for each button field below. The UFGroup
    /// name matches the toggle of the same name.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("OpenCodex")]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenCodexbutton")]
    [UnityEngine.HideInInspector()]
    protected UnityEngine.UI.Button _OpenCodexButton;
    
    [uFrame.MVVM.Attributes.UFGroup("OpenHeroDeck")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenHeroDeckbutton")]
    [UnityEngine.HideInInspector()]
    protected UnityEngine.UI.Button _OpenHeroDeckButton;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenHeroLevelUpbutton")]
    [uFrame.MVVM.Attributes.UFGroup("OpenHeroLevelUp")]
    [UnityEngine.HideInInspector()]
    protected UnityEngine.UI.Button _OpenHeroLevelUpButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenHeroEvolution")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenHeroEvolutionbutton")]
    protected UnityEngine.UI.Button _OpenHeroEvolutionButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenHeroFormation")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenHeroFormationbutton")]
    protected UnityEngine.UI.Button _OpenHeroFormationButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenSellHero")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenSellHerobutton")]
    protected UnityEngine.UI.Button _OpenSellHeroButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenHeroList")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenHeroListbutton")]
    protected UnityEngine.UI.Button _OpenHeroListButton;
    
    /// <summary>
    /// True by default, so the button is bound unless this is cleared. The toggles affect only
    /// Bind, not the Execute methods.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenCodex")]
    public bool _BindOpenCodex = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenHeroDeck")]
    public bool _BindOpenHeroDeck = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenHeroLevelUp")]
    public bool _BindOpenHeroLevelUp = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenHeroEvolution")]
    public bool _BindOpenHeroEvolution = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenHeroFormation")]
    public bool _BindOpenHeroFormation = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenSellHero")]
    public bool _BindOpenSellHero = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenHeroList")]
    public bool _BindOpenHeroList = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Names HeroMenuViewModel as the expected view-model type, the same type the HeroMenu property
    /// casts to.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(HeroMenuViewModel);
        }
    }
    
    /// <summary>
    /// Casts on each read. A model of another type throws InvalidCastException, and a null model
    /// gives null, so Bind and the Execute methods then throw NullReferenceException.
    /// </summary>
    public HeroMenuViewModel HeroMenu {
        get {
            return (HeroMenuViewModel)ViewModelObject;
        }
    }

    /// <summary>
    /// Only the base step runs, because this view has no serialized view-model values to copy in.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Base binding runs first, then seven independent checks. A false toggle leaves just that
    /// button unwired. Every branch reads HeroMenu, so a view model has to be attached.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindOpenCodex) {
            this.BindButtonToCommand<OpenCodexCommand>(this._OpenCodexButton, this.HeroMenu.OpenCodex);
        }
        if (this._BindOpenHeroDeck) {
            this.BindButtonToCommand<OpenHeroDeckCommand>(this._OpenHeroDeckButton, this.HeroMenu.OpenHeroDeck);
        }
        if (this._BindOpenHeroLevelUp) {
            this.BindButtonToCommand<OpenHeroLevelUpCommand>(this._OpenHeroLevelUpButton, this.HeroMenu.OpenHeroLevelUp);
        }
        if (this._BindOpenHeroEvolution) {
            this.BindButtonToCommand<OpenHeroEvolutionCommand>(this._OpenHeroEvolutionButton, this.HeroMenu.OpenHeroEvolution);
        }
        if (this._BindOpenHeroFormation) {
            this.BindButtonToCommand<OpenHeroFormationCommand>(this._OpenHeroFormationButton, this.HeroMenu.OpenHeroFormation);
        }
        if (this._BindOpenSellHero) {
            this.BindButtonToCommand<OpenSellHeroCommand>(this._OpenSellHeroButton, this.HeroMenu.OpenSellHero);
        }
        if (this._BindOpenHeroList) {
            this.BindButtonToCommand<OpenHeroListCommand>(this._OpenHeroListButton, this.HeroMenu.OpenHeroList);
        }
    }
                
    /// <summary>
    /// Unlike the other seven commands, OpenMaterial has no button field, so nothing in Bind ever
    /// triggers it.
    /// </summary>
    public virtual void ExecuteOpenMaterial() {
        this.HeroMenu.OpenMaterial.OnNext(new OpenMaterialCommand() {
            Sender = this.HeroMenu,
        });
    }
                
    /// <summary>
    /// A new command is built on every call and carries HeroMenu as Sender. The remaining Execute
    /// methods repeat this pattern for their own commands.
    /// </summary>
    public virtual void ExecuteOpenCodex() {
        this.HeroMenu.OpenCodex.OnNext(new OpenCodexCommand() {
            Sender = this.HeroMenu,
        });
    }
                
    public virtual void ExecuteOpenHeroDeck() {
        this.HeroMenu.OpenHeroDeck.OnNext(new OpenHeroDeckCommand() {
            Sender = this.HeroMenu,
        });
    }
                
    public virtual void ExecuteOpenHeroLevelUp() {
        this.HeroMenu.OpenHeroLevelUp.OnNext(new OpenHeroLevelUpCommand() {
            Sender = this.HeroMenu,
        });
    }
                
    public virtual void ExecuteOpenHeroEvolution() {
        this.HeroMenu.OpenHeroEvolution.OnNext(new OpenHeroEvolutionCommand() {
            Sender = this.HeroMenu,
        });
    }
                
    public virtual void ExecuteOpenHeroFormation() {
        this.HeroMenu.OpenHeroFormation.OnNext(new OpenHeroFormationCommand() {
            Sender = this.HeroMenu,
        });
    }
                
    public virtual void ExecuteOpenSellHero() {
        this.HeroMenu.OpenSellHero.OnNext(new OpenSellHeroCommand() {
            Sender = this.HeroMenu,
        });
    }
                
    /// <summary>
    /// Raises OpenHeroList directly, regardless of _BindOpenHeroList.
    /// </summary>
    public virtual void ExecuteOpenHeroList() {
        this.HeroMenu.OpenHeroList.OnNext(new OpenHeroListCommand() {
            Sender = this.HeroMenu,
        });
    }
}
