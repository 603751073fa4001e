/*
 * Connects one skin-item view model to its view. Serialized fields seed the view model's five
 * properties when it is initialized. Bind then subscribes a change hook for each property, and a
 * button for the click command, in every group whose _Bind flag is set. The change hooks here are
 * empty virtual methods for a derived view to override. The Execute methods push commands onto the
 * view model's command streams, with that view model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;

public class HeroSkinItemViewBase : uFrame.MVVM.Views.ViewBase
{
    
    /// <summary>
    /// Starting IsDisable value, copied into the view model by InitializeViewModel. Like the four
    /// fields below it, it seeds the model once, and nothing in this class writes it back from the
    /// model.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public bool _IsDisable;
    
    /// <summary>
    /// A non-binded handle to the _IsSelect View Model Property
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [SerializeField]
    public bool _IsSelect;
    
    /// <summary>
    /// A non-binded handle to the _Status View Model Property
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public EquipInHeroType _Status;
    
    /// <summary>
    /// A non-binded handle to the _Icon View Model Property
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public long _Icon;
    
    /// <summary>
    /// A non-binded handle to the _SkinName View Model Property
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public SkinType _SkinName;
    
    /// <summary>
    /// Forwarded as the last argument of the IsDisable property binding; the other OnlyWhenChanged
    /// fields play the same role for their own properties.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("IsDisable")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsDisableonlyWhenChanged")]
    protected bool _IsDisableOnlyWhenChanged;
    
    /// <summary>
    /// Button wired to the OnClickSkinItem command in Bind, used only when _BindOnClickSkinItem is
    /// set.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("OnClickSkinItem")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnClickSkinItembutton")]
    protected UnityEngine.UI.Button _OnClickSkinItemButton;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Icon")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_IcononlyWhenChanged")]
    protected bool _IconOnlyWhenChanged;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("IsSelect")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsSelectonlyWhenChanged")]
    protected bool _IsSelectOnlyWhenChanged;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("SkinName")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_SkinNameonlyWhenChanged")]
    protected bool _SkinNameOnlyWhenChanged;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Status")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_StatusonlyWhenChanged")]
    protected bool _StatusOnlyWhenChanged;

    /// <summary>
    /// Every _Bind flag defaults to true, so each binding in Bind is active unless it is switched
    /// off on the instance.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("IsDisable")]
    [UnityEngine.HideInInspector()]
    public bool _BindIsDisable = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("OnClickSkinItem")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnClickSkinItem = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Icon")]
    [UnityEngine.HideInInspector()]
    public bool _BindIcon = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("IsSelect")]
    [UnityEngine.HideInInspector()]
    public bool _BindIsSelect = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("SkinName")]
    [UnityEngine.HideInInspector()]
    public bool _BindSkinName = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Status")]
    [UnityEngine.HideInInspector()]
    public bool _BindStatus = true;

    /// <summary>
    /// This method returns the default identifier for HeroSkinItemViewModel
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            // The base identifier is returned unchanged.
            return base.DefaultIdentifier;
        }
    }

    public override System.Type ViewModelType
    {
        get
        {
            // Tells the framework which view model type this view expects.
            return typeof(HeroSkinItemViewModel);
        }
    }

    /// <summary>
    /// The Cached ViewModel. Available after Initialization of the view.
    /// </summary>
    public HeroSkinItemViewModel HeroSkinItem
    {
        get
        {
            // Direct cast on each read: a null model gives null, and a model of any other type
            // throws InvalidCastException.
            return ((HeroSkinItemViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        // The base step runs first, so any values it gives these five properties are then replaced
        // by the serialized ones.
        base.InitializeViewModel(model);
        HeroSkinItemViewModel viewModel = ((HeroSkinItemViewModel)(model));

        viewModel.IsDisable = this._IsDisable;
        viewModel.IsSelect = this._IsSelect;
        viewModel.Status = this._Status;
        viewModel.Icon = this._Icon;
        viewModel.SkinName = this._SkinName;
    }
    
    /// <summary>
    /// This method will bind properties and commands on the ViewModel onto this View.
    /// </summary>
    public override void Bind()
    {
        // Base bindings are set up before the ones below.
        base.Bind();
        if (_BindIsDisable)
        {



            // Routes IsDisable values to IsDisableChanged, which a derived view overrides to
            // react.
            ViewBindings.BindProperty(this, HeroSkinItem.IsDisableProperty, IsDisableChanged, _IsDisableOnlyWhenChanged);




        }
        if (_BindOnClickSkinItem)
        {



            // Clicks on _OnClickSkinItemButton publish to the view model's OnClickSkinItem
            // command.
            UGUIExtensions.BindButtonToCommand(this, _OnClickSkinItemButton, HeroSkinItem.OnClickSkinItem);




        }
        if (_BindIcon)
        {



            ViewBindings.BindProperty(this, HeroSkinItem.IconProperty, IconChanged, _IconOnlyWhenChanged);




        }
        if (_BindIsSelect)
        {



            ViewBindings.BindProperty(this, HeroSkinItem.IsSelectProperty, IsSelectChanged, _IsSelectOnlyWhenChanged);




        }
        if (_BindSkinName)
        {



            ViewBindings.BindProperty(this, HeroSkinItem.SkinNameProperty, SkinNameChanged, _SkinNameOnlyWhenChanged);




        }
        if (_BindStatus)
        {



            ViewBindings.BindProperty(this, HeroSkinItem.StatusProperty, StatusChanged, _StatusOnlyWhenChanged);




        }
    }

    /// <summary>
    /// These empty hooks are the targets of the property bindings in Bind; overriding them is how a
    /// subclass reacts to changes.
    /// </summary>
    public virtual void IsDisableChanged(bool arg1)
    {
    }

    public virtual void IconChanged(long arg1)
    {
    }

    public virtual void IsSelectChanged(bool arg1)
    {
    }

    public virtual void SkinNameChanged(SkinType arg1)
    {
    }

    public virtual void StatusChanged(EquipInHeroType arg1)
    {
    }

    public virtual void ExecuteOnClickSkinItem()
    {
        // The sender is this view's model, which lets a handler tell which skin item was clicked.
        HeroSkinItem.OnClickSkinItem.OnNext(new OnClickSkinItemCommand()
        {
            Sender = HeroSkinItem,
        });
    }

    public virtual void ExecuteOnInitHeroSkinItem()
    {
        // Publishes OnInitHeroSkinItem with the view model as sender and no argument.
        HeroSkinItem.OnInitHeroSkinItem.OnNext(new OnInitHeroSkinItemCommand()
        {
            Sender = HeroSkinItem,
        });
    }
}
