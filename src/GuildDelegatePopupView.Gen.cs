/*
 * Backs a popup that lists members and is bound to a GuildDelegatePopupViewModel.
 * InitializeViewModel resolves the serialized GuildScreen view into its view model. Bind mirrors
 * the ListMember collection into child views, built by ListMemberCreateView and placed under
 * _ListMemberParent. ExecuteClose and ExecuteLoadList push commands into the view model's signals.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class GuildDelegatePopupViewBase : ViewBase
{
    [HideInInspector]
    [UFToggleGroup("ListMember")]
    public bool _BindListMember = true;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _GuildScreen;
    
    [UFGroup("ListMember")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_ListMemberparent")]
    protected Transform _ListMemberParent;
    
    /// <summary>
    /// Passed to BindToViewCollection together with _ListMemberParent and the three ListMember
    /// hooks.
    /// </summary>
    [UFGroup("ListMember")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_ListMemberviewFirst")]
    protected bool _ListMemberViewFirst;
    
    public GuildDelegatePopupViewBase ()
    {
    }
    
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
            return typeof(GuildDelegatePopupViewModel);
        }
    }
    
    public GuildDelegatePopupViewModel GuildDelegatePopup
    {
        get
        {
            return (GuildDelegatePopupViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = (GuildDelegatePopupViewModel)model;
        // An unset field gives a null GuildScreen. An assigned view whose fetched view model is
        // not a GuildScreenViewModel also gives null, because 'as' does not throw.
        casted.GuildScreen = _GuildScreen == null ? null :  ViewService.FetchViewModel(_GuildScreen) as GuildScreenViewModel;
    }
    
    public override void Bind()
    {
        base.Bind();
        if (_BindListMember)
        {
            // When _BindListMember is false this is skipped, and none of ListMemberCreateView,
            // ListMemberAdded or ListMemberRemoved is called from here.
            this.BindToViewCollection(this.GuildDelegatePopup.ListMember, ListMemberCreateView, ListMemberAdded, ListMemberRemoved, _ListMemberParent, _ListMemberViewFirst);
        }
    }
    
    public virtual ViewBase ListMemberCreateView(ViewModel viewModel)
    {
        // By default each item's view is created through InstantiateView; overriding this changes
        // how every list entry's view is made.
        return base.InstantiateView(viewModel);
    }
    
    public virtual void ListMemberAdded(ViewBase view)
    {
    }
    
    public virtual void ListMemberRemoved(ViewBase view)
    {
    }
    
    public virtual void ExecuteClose()
    {
        this.GuildDelegatePopup.Close.OnNext(new CloseCommand {Sender = this.GuildDelegatePopup});
    }
    
    public virtual void ExecuteLoadList()
    {
        this.GuildDelegatePopup.LoadList.OnNext(new LoadListCommand {Sender = this.GuildDelegatePopup});
    }
}
