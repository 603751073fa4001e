/*
 * Base view for a single reward, bound to a RewardViewModel. InitializeViewModel copies five
 * serialized defaults into the view model: icon id, name, rarity, type and id. Bind then
 * subscribes handlers for only three of them, IconId, Name and Rarity, each unless its _Bind flag
 * is off, so Type and Id are seeded but not watched here. Subclasses override the empty handlers
 * to draw the reward, and ExecuteLoadDetailRewardByRewardId fires the detail-load command.
 */
using UnityEngine;
using System;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

public class  RewardViewBase : uFrame.MVVM.Views.ViewBase
{
    public RewardViewBase()
    {
    }
    
    /// <summary>
    /// Serialized defaults, hidden from the inspector, that seed the view model. IconId and Id are
    /// longs and Rarity is an int.
    /// </summary>
    [UnityEngine.HideInInspector]
    [SerializeField, UFGroup("View Model Properties")]
    public long _IconId;
    
    [SerializeField, UFGroup("View Model Properties"), UnityEngine.HideInInspector]
    public string _Name;
    
    [SerializeField]
    [UnityEngine.HideInInspector, UFGroup("View Model Properties")]
    public int _Rarity;
    
    [UnityEngine.HideInInspector]
    [UFGroup("View Model Properties"), SerializeField]
    public RewardType _Type;
    [SerializeField, UFGroup("View Model Properties"), UnityEngine.HideInInspector]
    public long _Id;
    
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
            return typeof(RewardViewModel);
        }
    }
    
    public RewardViewModel Reward
    {
        get
        {
            return ((RewardViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        // The cast throws if the attached model is not a RewardViewModel.
        var casted = ((RewardViewModel)(model));
        casted.IconId = this._IconId;
        casted.Name = this._Name;
        casted.Rarity = this._Rarity;
        casted.Type = this._Type;
        casted.Id = this._Id;
    }
    
    /// <summary>
    /// Each OnlyWhenChanged flag is passed to the matching BindProperty call as its third argument.
    /// </summary>
    [UFGroup("IconId")]
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_IconIdonlyWhenChanged")]
    protected bool _IconIdOnlyWhenChanged;
    
    [SerializeField]
    [UFGroup("Name")]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")]
    protected bool _NameOnlyWhenChanged;
    
    [UFGroup("Rarity")]
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_RarityonlyWhenChanged")]
    protected bool _RarityOnlyWhenChanged;
    
    [UFToggleGroup("IconId")]
    [UnityEngine.HideInInspector]
    public bool _BindIconId = true;
    
    [UnityEngine.HideInInspector]
    [UFToggleGroup("Name")]
    public bool _BindName = true;
    
    [UFToggleGroup("Rarity")]
    [UnityEngine.HideInInspector]
    public bool _BindRarity = true;
    
    public override void Bind()
    {
        base.Bind();

        // Three property bindings, each gated by its own flag. Disabling one leaves the view model
        // value set, but its handler is never called.
        if ((this._BindIconId == true))
        {
            this.BindProperty(this.Reward.IconIdProperty, (x)=> this.IconIdChanged(x), this._IconIdOnlyWhenChanged);
        }

        if ((this._BindName == true))
        {
            this.BindProperty(this.Reward.NameProperty, (x)=> this.NameChanged(x), this._NameOnlyWhenChanged);
        }

        if ((this._BindRarity == true))
        {
            this.BindProperty(this.Reward.RarityProperty, (x)=> this.RarityChanged(x), this._RarityOnlyWhenChanged);
        }
    }
    
    public virtual void IconIdChanged(long arg1)
    {
    }
    
    public virtual void NameChanged(string arg1)
    {
    }
    
    public virtual void RarityChanged(int arg1)
    {
    }
    
    public virtual void ExecuteLoadDetailRewardByRewardId()
    {
        // Pushes a new command with the view model as Sender onto the view model's
        // LoadDetailRewardByRewardId stream. This class binds no handler to it, so any reaction
        // comes from subscribers to that stream.
        Reward.LoadDetailRewardByRewardId.OnNext(new LoadDetailRewardByRewardIdCommand() {Sender=Reward});
    }
}
