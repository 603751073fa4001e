/*
 * Connects a hero-skin view model to its view. InitializeViewModel fills the hero icon and hero
 * animation properties from the view models of two serialized child views. Bind then subscribes a
 * command-executed hook, two property hooks and a collection binding for the skin item list, each
 * gated by its _Bind flag. The hooks are empty virtual methods for a derived view. The Execute
 * methods publish commands with the view model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class HeroSkinViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// Optional child view whose view model becomes HeroIcon on initialization; when it is left
    /// null, the property is set to null.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public uFrame.MVVM.Views.ViewBase _HeroIcon;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public uFrame.MVVM.Views.ViewBase _HeroAnimation;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("HeroAnimation")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroAnimationonlyWhenChanged")]
    protected bool _HeroAnimationOnlyWhenChanged;
    
    /// <summary>
    /// Parent transform and ordering flag, handed as they are to the skin item list collection
    /// binding.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("SkinItemList")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_SkinItemListparent")]
    protected UnityEngine.Transform _SkinItemListParent;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("SkinItemList")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_SkinItemListviewFirst")]
    protected bool _SkinItemListViewFirst;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("HeroIcon")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroIcononlyWhenChanged")]
    protected bool _HeroIconOnlyWhenChanged;

    /// <summary>
    /// All four _Bind flags default to true.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("OnHeroChangeSkin")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnHeroChangeSkin = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("HeroAnimation")]
    [UnityEngine.HideInInspector()]
    public bool _BindHeroAnimation = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("SkinItemList")]
    [UnityEngine.HideInInspector()]
    public bool _BindSkinItemList = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("HeroIcon")]
    [UnityEngine.HideInInspector()]
    public bool _BindHeroIcon = true;

    /// <summary>
    /// This method returns the default identifier for HeroSkinViewModel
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
            return typeof(HeroSkinViewModel);
        }
    }

    /// <summary>
    /// The Cached ViewModel. Available after Initialization of the view.
    /// </summary>
    public HeroSkinViewModel HeroSkin
    {
        get
        {
            // A null model gives null, and a model of any other type throws InvalidCastException.
            return ((HeroSkinViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        HeroSkinViewModel viewModel = ((HeroSkinViewModel)(model));

        // The as cast yields null when the fetched model is not a HeroIconViewModel, so a
        // mismatched child view clears the property instead of throwing.
        viewModel.HeroIcon = _HeroIcon == null ? null : ViewService.FetchViewModel(_HeroIcon) as HeroIconViewModel;
        viewModel.HeroAnimation = _HeroAnimation == null ? null : ViewService.FetchViewModel(_HeroAnimation) as HeroAnimationViewModel;
    }
    
    /// <summary>
    /// This method will bind properties and commands on the ViewModel onto this View.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindOnHeroChangeSkin)
        {





            // Calls OnHeroChangeSkinExecuted when the OnHeroChangeSkin command is executed.
            ViewBindings.BindCommandExecuted(this, this.HeroSkin.OnHeroChangeSkin, OnHeroChangeSkinExecuted);





        }
        if (_BindHeroAnimation)
        {



            ViewBindings.BindProperty(this, this.HeroSkin.HeroAnimationProperty, HeroAnimationChanged, _HeroAnimationOnlyWhenChanged);




        }
        if (_BindSkinItemList)
        {



            // Each item added to SkinItemList gets a view from SkinItemListCreateView and is then
            // passed to SkinItemListAdded; removals call SkinItemListRemoved. The parent and
            // ordering fields are passed through unchanged.
            ViewBindings.BindToViewCollection(this, this.HeroSkin.SkinItemList, SkinItemListCreateView, SkinItemListAdded, SkinItemListRemoved, _SkinItemListParent, _SkinItemListViewFirst);




        }
        if (_BindHeroIcon)
        {



            ViewBindings.BindProperty(this, this.HeroSkin.HeroIconProperty, HeroIconChanged, _HeroIconOnlyWhenChanged);




        }
    }

    public virtual void OnHeroChangeSkinExecuted(OnHeroChangeSkinCommand command)
    {
    }

    public virtual void HeroAnimationChanged(HeroAnimationViewModel arg1)
    {
    }

    public virtual uFrame.MVVM.Views.ViewBase SkinItemListCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // By default, a view for the item's view model is created through the base view's
        // instantiation.
        return base.InstantiateView(viewModel);
    }

    public virtual void SkinItemListAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }

    /// <summary>
    /// Empty here; the derived view overrides it to destroy the removed item's GameObject.
    /// </summary>
    public virtual void SkinItemListRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }

    public virtual void HeroIconChanged(HeroIconViewModel arg1)
    {
    }

    /// <summary>
    /// Publishes OnHeroChangeSkin without setting Argument, so it keeps its default value; the
    /// overload below carries a SkinType.
    /// </summary>
    public virtual void ExecuteOnHeroChangeSkin()
    {
        this.HeroSkin.OnHeroChangeSkin.OnNext(new OnHeroChangeSkinCommand()
        {
            Sender = this.HeroSkin,
        });
    }

    public virtual void ExecuteOnInitHeroSkinModel()
    {
        this.HeroSkin.OnInitHeroSkinModel.OnNext(new OnInitHeroSkinModelCommand()
        {
            Sender = this.HeroSkin,
        });
    }

    public virtual void ExecuteOnHeroChangeSkin(SkinType arg)
    {
        this.HeroSkin.OnHeroChangeSkin.OnNext(new OnHeroChangeSkinCommand()
        {
            Sender = this.HeroSkin,
            Argument = arg,
        });
    }
}
