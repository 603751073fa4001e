/*
 * Mirrors a ShowMultipleRewardItemViewModel onto a view; the model holds name and number text,
 * three long icon values, a hero type, a reward type and two rarity values. InitializeViewModel
 * copies nine serialized inspector fields into the matching model properties. Bind subscribes each
 * of those nine properties to its own empty virtual Changed hook for subclasses to fill. Every
 * property has a _Bind toggle that decides whether the subscription is made, plus an
 * OnlyWhenChanged flag that is forwarded to BindProperty. ExecuteLoadRewardData is the only path
 * here that sends anything back to the model; the LoadRewardData command is not bound to a hook in
 * this class.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
#pragma warning disable
using System;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UnityEngine;
using UnityEngine.Serialization;


public partial class ShowMultipleRewardItemViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// These per-property flags are passed by value as the last argument of BindProperty in Bind.
    /// Each is read only there, so changing one after Bind has run does not alter the existing
    /// subscription.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("RewardNum")]
    [FormerlySerializedAs("_RewardNumonlyWhenChanged")]
    protected Boolean _RewardNumOnlyWhenChanged;

    [UFGroup("EquipRarity")]
    [HideInInspector]
    [FormerlySerializedAs("_EquipRarityonlyWhenChanged")]
    [SerializeField]
    protected Boolean _EquipRarityOnlyWhenChanged;

    [FormerlySerializedAs("_RewardNameonlyWhenChanged")]
    [SerializeField]
    [UFGroup("RewardName")]
    [HideInInspector]
    protected Boolean _RewardNameOnlyWhenChanged;

    [FormerlySerializedAs("_HeroRarityonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("HeroRarity")]
    protected Boolean _HeroRarityOnlyWhenChanged;

    [SerializeField]
    [HideInInspector]
    [UFGroup("RewardIcon")]
    [FormerlySerializedAs("_RewardIcononlyWhenChanged")]
    protected Boolean _RewardIconOnlyWhenChanged;

    [SerializeField]
    [UFGroup("EquipIcon")]
    [FormerlySerializedAs("_EquipIcononlyWhenChanged")]
    [HideInInspector]
    protected Boolean _EquipIconOnlyWhenChanged;

    [SerializeField]
    [UFGroup("RewardType")]
    [HideInInspector]
    [FormerlySerializedAs("_RewardTypeonlyWhenChanged")]
    protected Boolean _RewardTypeOnlyWhenChanged;

    [HideInInspector]
    [FormerlySerializedAs("_RewardHeroIcononlyWhenChanged")]
    [SerializeField]
    [UFGroup("RewardHeroIcon")]
    protected Boolean _RewardHeroIconOnlyWhenChanged;

    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_HeroTypeonlyWhenChanged")]
    [UFGroup("HeroType")]
    protected Boolean _HeroTypeOnlyWhenChanged;

    /// <summary>
    /// Inspector seed values. In this class they are read only by InitializeViewModel, which copies
    /// each into the view model property of the same name.
    /// </summary>
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public long _RewardHeroIcon;

    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public long _RewardIcon;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public long _EquipIcon;

    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public string _RewardNum;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroType _HeroType;

    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public RarityType _HeroRarity;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public RewardType _RewardType;

    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public RarityType _EquipRarity;

    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _RewardName;
    
    /// <summary>
    /// Each toggle defaults to true, so a freshly added component binds all nine properties.
    /// Setting one false before Bind runs means that Changed hook is never called.
    /// </summary>
    [UFToggleGroup("RewardNum")]
    [HideInInspector]
    public bool _BindRewardNum = true;
    
    [UFToggleGroup("EquipRarity")]
    [HideInInspector]
    public bool _BindEquipRarity = true;
    
    [UFToggleGroup("RewardName")]
    [HideInInspector]
    public bool _BindRewardName = true;
    
    [UFToggleGroup("HeroRarity")]
    [HideInInspector]
    public bool _BindHeroRarity = true;
    
    [UFToggleGroup("RewardIcon")]
    [HideInInspector]
    public bool _BindRewardIcon = true;
    
    [UFToggleGroup("EquipIcon")]
    [HideInInspector]
    public bool _BindEquipIcon = true;
    
    [UFToggleGroup("RewardType")]
    [HideInInspector]
    public bool _BindRewardType = true;
    
    [HideInInspector]
    [UFToggleGroup("RewardHeroIcon")]
    public bool _BindRewardHeroIcon = true;
    
    [UFToggleGroup("HeroType")]
    [HideInInspector]
    public bool _BindHeroType = true;
    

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
            return typeof(ShowMultipleRewardItemViewModel);
        }
    }
    
    public ShowMultipleRewardItemViewModel ShowMultipleRewardItem
    {
        get
        {
            // Hard cast of the current view model; a view model of any other type makes this throw
            // InvalidCastException.
            return ((ShowMultipleRewardItemViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        // Base setup runs first, then the nine inspector fields are written over whatever the
        // model held, so the prefab's serialized values win over any value the base call leaves.
        base.InitializeViewModel(model);
        var viewModel = ((ShowMultipleRewardItemViewModel)(model));
        viewModel.RewardName = this._RewardName;
        viewModel.HeroRarity = this._HeroRarity;
        viewModel.EquipIcon = this._EquipIcon;
        viewModel.RewardNum = this._RewardNum;
        viewModel.RewardType = this._RewardType;
        viewModel.HeroType = this._HeroType;
        viewModel.RewardHeroIcon = this._RewardHeroIcon;
        viewModel.RewardIcon = this._RewardIcon;
        viewModel.EquipRarity = this._EquipRarity;
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Bindings are made in a fixed order, HeroType first and RewardNum last. The toggles are
        // independent, so any subset may be bound.
        if ((this._BindHeroType == true))
        {
            // Three kinds of values are bound below. Enums go to the HeroType, RewardType and two
            // RarityType hooks, long values go to the three icon hooks, and strings go to
            // RewardName and RewardNum.
            this.BindProperty<HeroType>(this.ShowMultipleRewardItem.HeroTypeProperty, this.HeroTypeChanged, this._HeroTypeOnlyWhenChanged);
        }
        if ((this._BindRewardHeroIcon == true))
        {
            this.BindProperty<long>(this.ShowMultipleRewardItem.RewardHeroIconProperty, this.RewardHeroIconChanged, this._RewardHeroIconOnlyWhenChanged);
        }
        if ((this._BindRewardType == true))
        {
            this.BindProperty<RewardType>(this.ShowMultipleRewardItem.RewardTypeProperty, this.RewardTypeChanged, this._RewardTypeOnlyWhenChanged);
        }
        if ((this._BindEquipIcon == true))
        {
            this.BindProperty<long>(this.ShowMultipleRewardItem.EquipIconProperty, this.EquipIconChanged, this._EquipIconOnlyWhenChanged);
        }
        if ((this._BindRewardIcon == true))
        {
            this.BindProperty<long>(this.ShowMultipleRewardItem.RewardIconProperty, this.RewardIconChanged, this._RewardIconOnlyWhenChanged);
        }
        if ((this._BindHeroRarity == true))
        {
            this.BindProperty<RarityType>(this.ShowMultipleRewardItem.HeroRarityProperty, this.HeroRarityChanged, this._HeroRarityOnlyWhenChanged);
        }
        if ((this._BindRewardName == true))
        {
            this.BindProperty<string>(this.ShowMultipleRewardItem.RewardNameProperty, this.RewardNameChanged, this._RewardNameOnlyWhenChanged);
        }
        if ((this._BindEquipRarity == true))
        {
            this.BindProperty<RarityType>(this.ShowMultipleRewardItem.EquipRarityProperty, this.EquipRarityChanged, this._EquipRarityOnlyWhenChanged);
        }
        if ((this._BindRewardNum == true))
        {
            this.BindProperty<string>(this.ShowMultipleRewardItem.RewardNumProperty, this.RewardNumChanged, this._RewardNumOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hook invoked through the HeroType binding. Subclasses override this and its siblings
    /// below to react to each value.
    /// </summary>
    public virtual void HeroTypeChanged(HeroType arg1)
    {
    }
    
    public virtual void RewardHeroIconChanged(long arg1)
    {
    }
    
    public virtual void RewardTypeChanged(RewardType arg1)
    {
    }
    
    public virtual void EquipIconChanged(long arg1)
    {
    }
    
    public virtual void RewardIconChanged(long arg1)
    {
    }
    
    /// <summary>
    /// HeroRarity and EquipRarity share the RarityType enum but have separate hooks, toggles and
    /// flags, so each can be bound on its own.
    /// </summary>
    public virtual void HeroRarityChanged(RarityType arg1)
    {
    }
    
    public virtual void RewardNameChanged(string arg1)
    {
    }
    
    public virtual void EquipRarityChanged(RarityType arg1)
    {
    }
    
    public virtual void RewardNumChanged(string arg1)
    {
    }
    
    /// <summary>
    /// Pushes a LoadRewardDataCommand onto the model's LoadRewardData stream, with this view's
    /// model as Sender and no Argument.
    /// </summary>
    public virtual void ExecuteLoadRewardData()
    {
        this.ShowMultipleRewardItem.LoadRewardData.OnNext(new LoadRewardDataCommand()
        {
            Sender = this.ShowMultipleRewardItem
        });
    }
}
