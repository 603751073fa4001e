/*
 * Base view for the hero strengthen screen, linking StrengThenViewModel's commands, two
 * collections and two properties to overridable handlers. InitializeViewModel first copies
 * inspector values into the view model: the view model of a referenced hero animation view, and
 * the strengthen type. Bind then subscribes each binding whose toggle is on. The Souls and
 * HeroIcons collections get views through their CreateView methods under their parent transforms,
 * the property bindings call the Changed handlers, and the command bindings call the Executed
 * handlers. The Execute methods push new commands, tagged with the view model as sender, into the
 * view model's streams.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using System;
using UniRx;
using uFrame.Attributes;
#pragma warning disable CS0067
#pragma warning disable CS0169
#pragma warning disable CS0649
#pragma warning disable CS1591

public class StrengThenViewBase : uFrame.MVVM.Views.ViewBase
{
    
    /// <summary>
    /// Inspector reference to another view; its view model becomes HeroAnimation on initialization.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public uFrame.MVVM.Views.ViewBase _HeroAnimation = null;
    
    /// <summary>
    /// Copied into the view model on initialization, overwriting its StrengThenType.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public StrengThenType _StrengThenType = default(StrengThenType);

    /// <summary>
    /// Parent transform for views created for Souls items; FormerlySerializedAs keeps values that
    /// were saved under the older field name.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Souls")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_Soulsparent")]
    protected UnityEngine.Transform _SoulsParent;

    /// <summary>
    /// Passed to the Souls collection binding as its view-first flag.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("Souls")]
    [UnityEngine.Serialization.FormerlySerializedAs("_SoulsviewFirst")]
    [UnityEngine.HideInInspector()]
    protected bool _SoulsViewFirst;

    /// <summary>
    /// Passed to the StrengThenType property binding as its only-when-changed flag.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_StrengThenTypeonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("StrengThenType")]
    protected bool _StrengThenTypeOnlyWhenChanged;

    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("HeroIcons")]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroIconsparent")]
    protected UnityEngine.Transform _HeroIconsParent;

    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("HeroIcons")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroIconsviewFirst")]
    protected bool _HeroIconsViewFirst;

    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("HeroAnimation")]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroAnimationonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    protected bool _HeroAnimationOnlyWhenChanged;
    
    /// <summary>
    /// Each _Bind flag gates one subscription in Bind. All default to true, and clearing one in
    /// serialized data leaves its handler uncalled.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowStrengThenView")]
    public bool _BindShowStrengThenView = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("EndAnimStrengthen")]
    [UnityEngine.HideInInspector()]
    public bool _BindEndAnimStrengthen = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Souls")]
    [UnityEngine.HideInInspector()]
    public bool _BindSouls = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("StrengThenType")]
    public bool _BindStrengThenType = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("HeroIcons")]
    public bool _BindHeroIcons = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("HeroAnimation")]
    [UnityEngine.HideInInspector()]
    public bool _BindHeroAnimation = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ChangeSkinHero")]
    public bool _BindChangeSkinHero = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("LoadSouls")]
    public bool _BindLoadSouls = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowEffectCharAbsorb")]
    public bool _BindShowEffectCharAbsorb = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override System.Type ViewModelType {
        get {
            return typeof(StrengThenViewModel);
        }
    }
    
    public StrengThenViewModel StrengThen
    {
        get
        {
            // Hard cast: it throws if the bound view model is of another type.
            return ((StrengThenViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        // Cast again to the concrete type; the two assignments below override whatever the view
        // model held for these properties.
        StrengThenViewModel viewModel = ((StrengThenViewModel)(model));

        // No referenced view gives null, and a view whose view model is not a
        // HeroAnimationViewModel also gives null through the as cast.
        viewModel.HeroAnimation = ((_HeroAnimation == null) ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_HeroAnimation) as HeroAnimationViewModel);
        viewModel.StrengThenType = this._StrengThenType;

    }

    public override void Bind()
    {
        // Every binding below reads StrengThen, so a view model must already be attached or the
        // first enabled binding throws.
        base.Bind();
        if ((_BindShowStrengThenView == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<ShowStrengThenViewCommand>(this, StrengThen.ShowStrengThenView, ShowStrengThenViewExecuted);
        }
        if ((_BindEndAnimStrengthen == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<EndAnimStrengthenCommand>(this, StrengThen.EndAnimStrengthen, EndAnimStrengthenExecuted);
        }
        if ((_BindSouls == true))
        {
            // Both collection bindings share the same shape: overriding only the Added handler
            // keeps the default creation, and overriding CreateView changes which view each item
            // gets.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<SoulStrengThenViewModel>(this, StrengThen.Souls, SoulsCreateView, SoulsAdded, SoulsRemoved, _SoulsParent, _SoulsViewFirst);
        }
        if ((_BindStrengThenType == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<StrengThenType>(this, StrengThen.StrengThenTypeProperty, StrengThenTypeChanged, @_StrengThenTypeOnlyWhenChanged);
        }
        if ((_BindHeroIcons == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HeroIconViewModel>(this, StrengThen.HeroIcons, HeroIconsCreateView, HeroIconsAdded, HeroIconsRemoved, _HeroIconsParent, _HeroIconsViewFirst);
        }
        if ((_BindHeroAnimation == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroAnimationViewModel>(this, StrengThen.HeroAnimationProperty, HeroAnimationChanged, @_HeroAnimationOnlyWhenChanged);
        }
        if ((_BindChangeSkinHero == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<ChangeSkinHeroCommand>(this, StrengThen.ChangeSkinHero, ChangeSkinHeroExecuted);
        }
        if ((_BindLoadSouls == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<LoadSoulsCommand>(this, StrengThen.LoadSouls, LoadSoulsExecuted);
        }
        if ((_BindShowEffectCharAbsorb == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<ShowEffectCharAbsorbCommand>(this, StrengThen.ShowEffectCharAbsorb, ShowEffectCharAbsorbExecuted);
        }
    }
    
    public virtual void ShowStrengThenViewExecuted(ShowStrengThenViewCommand command)
    {
    }
    
    public virtual void EndAnimStrengthenExecuted(EndAnimStrengthenCommand command)
    {
    }
    
    /// <summary>
    /// The default creates a view for the item's view model with no prefab given; subclasses can
    /// override it to pick a prefab, as CharFusionView does for its own collection.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase SoulsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
		return InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Empty by default, so added views keep whatever placement the binding gives them.
    /// </summary>
    public virtual void SoulsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void SoulsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void StrengThenTypeChanged(StrengThenType arg1)
    {
    }
    
    public virtual uFrame.MVVM.Views.ViewBase HeroIconsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
		return InstantiateView(viewModel);
    }
    
    public virtual void HeroIconsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void HeroIconsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// May receive null, since InitializeViewModel can set HeroAnimation to null.
    /// </summary>
    public virtual void HeroAnimationChanged(HeroAnimationViewModel arg1)
    {
    }
    
    public virtual void ChangeSkinHeroExecuted(ChangeSkinHeroCommand command)
    {
    }
    
    public virtual void LoadSoulsExecuted(LoadSoulsCommand command)
    {
    }
    
    public virtual void ShowEffectCharAbsorbExecuted(ShowEffectCharAbsorbCommand command)
    {
    }

    /// <summary>
    /// Each Execute method builds a fresh command with the view model as sender and pushes it to
    /// the matching stream on the view model.
    /// </summary>
    public virtual void ExecuteShowEffectCharAbsorb()
    {
        StrengThen.ShowEffectCharAbsorb.OnNext(new ShowEffectCharAbsorbCommand() { Sender = StrengThen});
    }

    public virtual void ExecuteEndAnimStrengthen()
    {
        StrengThen.EndAnimStrengthen.OnNext(new EndAnimStrengthenCommand() { Sender = StrengThen});
    }

    public virtual void ExecuteLoadHeroIcons()
    {
        // LoadHeroIcons and ShowLevelUpResult are only sent from here; Bind in this class
        // subscribes no handler to them.
        StrengThen.LoadHeroIcons.OnNext(new LoadHeroIconsCommand() { Sender = StrengThen});
    }

    public virtual void ExecuteShowStrengThenView()
    {
        StrengThen.ShowStrengThenView.OnNext(new ShowStrengThenViewCommand() { Sender = StrengThen});
    }

    public virtual void ExecuteChangeSkinHero()
    {
        StrengThen.ChangeSkinHero.OnNext(new ChangeSkinHeroCommand() { Sender = StrengThen});
    }

    public virtual void ExecuteShowLevelUpResult()
    {
        StrengThen.ShowLevelUpResult.OnNext(new ShowLevelUpResultCommand() { Sender = StrengThen});
    }

    public virtual void ExecuteLoadSouls()
    {
        StrengThen.LoadSouls.OnNext(new LoadSoulsCommand() { Sender = StrengThen});
    }
}
