/*
 * Binds a guild level-up confirmation view to its model. InitializeViewModel copies a price, two
 * levels and a callback from serialized fields into the model. Bind attaches the three integer
 * properties to empty virtual handlers, each behind its own toggle. ExecuteYes and ExecuteNo
 * publish commands carrying the model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class GuildLevelUpConfirmViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Seed for the model's Price, copied once in InitializeViewModel and then followed through
    /// PriceProperty.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public int _Price;
    
    /// <summary>
    /// Seed for Level2; the assignment order in InitializeViewModel places it before Level1, though
    /// the two are independent.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public int _Level2;
    
    /// <summary>
    /// Callback copied into the model's OnYesAction; Bind attaches no binding for it, so only this
    /// initial delegate reaches the model from the view.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public System.Action _OnYesAction;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public int _Level1;
    
    /// <summary>
    /// Passed as the last argument of the Price binding.
    /// </summary>
    [FormerlySerializedAs("_PriceonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Price")]
    [UnityEngine.SerializeField()]
    protected bool _PriceOnlyWhenChanged;
    
    /// <summary>
    /// Passed as the last argument of the Level1 binding.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Level1")]
    [UnityEngine.SerializeField()]
    [FormerlySerializedAs("_Level1onlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    protected bool _Level1OnlyWhenChanged;
    
    /// <summary>
    /// Passed as the last argument of the Level2 binding.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Level2")]
    [FormerlySerializedAs("_Level2onlyWhenChanged")]
    [UnityEngine.SerializeField()]
    protected bool _Level2OnlyWhenChanged;
    
    /// <summary>
    /// False leaves PriceChanged unbound, so price updates never reach this view through the
    /// binding.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("Price")]
    [UnityEngine.HideInInspector()]
    public bool _BindPrice = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Level1")]
    [UnityEngine.HideInInspector()]
    public bool _BindLevel1 = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Level2")]
    [UnityEngine.HideInInspector()]
    public bool _BindLevel2 = true;

    /// <summary>
    /// Returns the base identifier unchanged, so it can be overridden.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    public override System.Type ViewModelType
    {
        get
        {
            return typeof(GuildLevelUpConfirmViewModel);
        }
    }

    /// <summary>
    /// Casts ViewModelObject; throws if the model is not a GuildLevelUpConfirmViewModel.
    /// </summary>
    public GuildLevelUpConfirmViewModel GuildLevelUpConfirm
    {
        get
        {
            return ((GuildLevelUpConfirmViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        // The base initializes first; then the four seeds overwrite the matching model properties.
        base.InitializeViewModel(model);
        var castedViewModel = ((GuildLevelUpConfirmViewModel)(model));
        castedViewModel.Price = this._Price;
        castedViewModel.Level2 = this._Level2;
        castedViewModel.OnYesAction = this._OnYesAction;
        castedViewModel.Level1 = this._Level1;
    }

    public override void Bind()
    {
        // Base bindings run before the three property bindings here.
        base.Bind();
        if (this._BindPrice) {
            ViewBindings.BindProperty<int>(this, this.GuildLevelUpConfirm.PriceProperty, PriceChanged, _PriceOnlyWhenChanged);
        }
        if (this._BindLevel1) {
            ViewBindings.BindProperty<int>(this, this.GuildLevelUpConfirm.Level1Property, Level1Changed, _Level1OnlyWhenChanged);
        }
        if (this._BindLevel2) {
            ViewBindings.BindProperty<int>(this, this.GuildLevelUpConfirm.Level2Property, Level2Changed, _Level2OnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty handler that receives the new Price, for a subclass to show it.
    /// </summary>
    public virtual void PriceChanged(int arg1)
    {
    }

    /// <summary>
    /// Receives Level1 values from the binding; a subclass shows them.
    /// </summary>
    public virtual void Level1Changed(int arg1)
    {
    }

    public virtual void Level2Changed(int arg1)
    {
    }

    /// <summary>
    /// Publishes a YesCommand whose Sender is this view's model; it does not itself call
    /// OnYesAction.
    /// </summary>
    public virtual void ExecuteYes()
    {
        this.GuildLevelUpConfirm.Yes.OnNext(new YesCommand() {
                    Sender = GuildLevelUpConfirm});
    }

    /// <summary>
    /// Publishes a NoCommand with the same sender.
    /// </summary>
    public virtual void ExecuteNo()
    {
        this.GuildLevelUpConfirm.No.OnNext(new NoCommand() {
                    Sender = GuildLevelUpConfirm});
    }
}
