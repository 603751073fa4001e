/*
 * Connects an equipment menu screen's seven Unity UI buttons to commands on an
 * EquipmentMenuViewModel, and lets code raise those same commands directly. Each button field has
 * a matching bool toggle with the same group name. After the base binding, Bind wires a button to
 * its command only when that toggle is true. The Execute methods ignore the toggles: each builds a
 * fresh command object with the current view model as Sender and pushes it through OnNext.
 * InitializeViewModel copies no inspector values, because this view has no view-model property
 * fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using uFrame.MVVM.Bindings;


public class EquipmentMenuViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Serialized but hidden from the default inspector. FormerlySerializedAs lets data stored
    /// under the old lowercase 'button' field name load into this field, and the same holds for the
    /// six buttons below.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenHeroEquipped")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenHeroEquippedbutton")]
    protected UnityEngine.UI.Button _OpenHeroEquippedButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenEquipList")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenEquipListbutton")]
    protected UnityEngine.UI.Button _OpenEquipListButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenEquipLevelUp")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenEquipLevelUpbutton")]
    protected UnityEngine.UI.Button _OpenEquipLevelUpButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenEquipRankUp")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenEquipRankUpbutton")]
    protected UnityEngine.UI.Button _OpenEquipRankUpButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenEquipSell")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenEquipSellbutton")]
    protected UnityEngine.UI.Button _OpenEquipSellButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenEquipCollection")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenEquipCollectionbutton")]
    protected UnityEngine.UI.Button _OpenEquipCollectionButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenEquipExpand")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenEquipExpandbutton")]
    protected UnityEngine.UI.Button _OpenEquipExpandButton;
    
    /// <summary>
    /// Defaults to true, so every button is wired unless its toggle is cleared. When it is false,
    /// Bind skips this button, but ExecuteOpenHeroEquipped still sends the command. Each toggle
    /// shares its group name with one button field.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenHeroEquipped")]
    public bool _BindOpenHeroEquipped = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenEquipList")]
    public bool _BindOpenEquipList = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenEquipLevelUp")]
    public bool _BindOpenEquipLevelUp = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenEquipRankUp")]
    public bool _BindOpenEquipRankUp = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenEquipSell")]
    public bool _BindOpenEquipSell = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenEquipCollection")]
    public bool _BindOpenEquipCollection = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenEquipExpand")]
    public bool _BindOpenEquipExpand = true;

    /// <summary>
    /// Adds nothing to the base identifier and serves only as an override point for subclasses.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Declares EquipmentMenuViewModel as the view-model type, the same type that EquipmentMenu
    /// below casts to.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(EquipmentMenuViewModel);
        }
    }
    
    /// <summary>
    /// Casts on each access. A view model of another type throws InvalidCastException, and a null
    /// ViewModelObject yields null, which makes Bind and the Execute methods throw
    /// NullReferenceException.
    /// </summary>
    public EquipmentMenuViewModel EquipmentMenu {
        get {
            return (EquipmentMenuViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// base.Bind runs first, then each enabled toggle wires one button to its matching command. The
    /// seven checks are independent, so clearing one leaves the others bound. Every branch reads
    /// EquipmentMenu, so a view model must already be attached.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindOpenHeroEquipped) {
            this.BindButtonToCommand<OpenHeroEquippedCommand>(this._OpenHeroEquippedButton, this.EquipmentMenu.OpenHeroEquipped);
        }
        if (this._BindOpenEquipList) {
            this.BindButtonToCommand<OpenEquipListCommand>(this._OpenEquipListButton, this.EquipmentMenu.OpenEquipList);
        }
        if (this._BindOpenEquipLevelUp) {
            this.BindButtonToCommand<OpenEquipLevelUpCommand>(this._OpenEquipLevelUpButton, this.EquipmentMenu.OpenEquipLevelUp);
        }
        if (this._BindOpenEquipRankUp) {
            this.BindButtonToCommand<OpenEquipRankUpCommand>(this._OpenEquipRankUpButton, this.EquipmentMenu.OpenEquipRankUp);
        }
        if (this._BindOpenEquipSell) {
            this.BindButtonToCommand<OpenEquipSellCommand>(this._OpenEquipSellButton, this.EquipmentMenu.OpenEquipSell);
        }
        if (this._BindOpenEquipCollection) {
            this.BindButtonToCommand<OpenEquipCollectionCommand>(this._OpenEquipCollectionButton, this.EquipmentMenu.OpenEquipCollection);
        }
        if (this._BindOpenEquipExpand) {
            this.BindButtonToCommand<OpenEquipExpandCommand>(this._OpenEquipExpandButton, this.EquipmentMenu.OpenEquipExpand);
        }
    }
                
    /// <summary>
    /// Sends the command without a button press. A new command object is built on every call and
    /// carries the view model as Sender; the Execute methods below repeat this pattern for their
    /// own commands.
    /// </summary>
    public virtual void ExecuteOpenHeroEquipped() {
        this.EquipmentMenu.OpenHeroEquipped.OnNext(new OpenHeroEquippedCommand() {
            Sender = this.EquipmentMenu,
        });
    }
                
    public virtual void ExecuteOpenEquipList() {
        this.EquipmentMenu.OpenEquipList.OnNext(new OpenEquipListCommand() {
            Sender = this.EquipmentMenu,
        });
    }
                
    public virtual void ExecuteOpenEquipLevelUp() {
        this.EquipmentMenu.OpenEquipLevelUp.OnNext(new OpenEquipLevelUpCommand() {
            Sender = this.EquipmentMenu,
        });
    }
                
    public virtual void ExecuteOpenEquipRankUp() {
        this.EquipmentMenu.OpenEquipRankUp.OnNext(new OpenEquipRankUpCommand() {
            Sender = this.EquipmentMenu,
        });
    }
                
    public virtual void ExecuteOpenEquipSell() {
        this.EquipmentMenu.OpenEquipSell.OnNext(new OpenEquipSellCommand() {
            Sender = this.EquipmentMenu,
        });
    }
                
    public virtual void ExecuteOpenEquipExpand() {
        this.EquipmentMenu.OpenEquipExpand.OnNext(new OpenEquipExpandCommand() {
            Sender = this.EquipmentMenu,
        });
    }
                
    /// <summary>
    /// Like the other Execute methods, this fires even when _BindOpenEquipCollection is false,
    /// because only Bind reads the toggles.
    /// </summary>
    public virtual void ExecuteOpenEquipCollection() {
        this.EquipmentMenu.OpenEquipCollection.OnNext(new OpenEquipCollectionCommand() {
            Sender = this.EquipmentMenu,
        });
    }
}
