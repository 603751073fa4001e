/*
 * Base view for one room entry in a uFrame MVVM layout, meant for subclasses to override its
 * handlers. Inspector-hidden serialized fields hold starting values that InitializeViewModel
 * copies into the RoomInfoViewModel. Bind then subscribes a handler to each of four properties
 * whose bind toggle is on. ExecuteLoadRoomInfo pushes a load command into the view model's command
 * stream.
 */
using System;
using UnityEngine;

public class RoomInfoViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// These five fields are copied into the view model when it is initialised; RoomId is copied
    /// but has no change handler.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public Int32 _Member;
    [HideInInspector]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public Boolean _IsLockPass;
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public Int32 _MaxMember;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public String _Name;
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public Int64 _RoomId;
    /// <summary>
    /// Each OnlyWhenChanged flag is passed to BindProperty for its property. FormerlySerializedAs
    /// lets data saved under the lowercase-o name still load into it.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("MaxMember")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_MaxMemberonlyWhenChanged")]
    protected Boolean _MaxMemberOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFGroup("Member")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_MemberonlyWhenChanged")]
    protected Boolean _MemberOnlyWhenChanged;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Name")]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")]
    protected Boolean _NameOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFGroup("IsLockPass")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsLockPassonlyWhenChanged")]
    protected Boolean _IsLockPassOnlyWhenChanged;
    /// <summary>
    /// Bind toggles default to true, so all four properties are bound unless a toggle is cleared in
    /// the inspector.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("MaxMember")]
    [HideInInspector]
    public Boolean _BindMaxMember = true;
    [uFrame.MVVM.Attributes.UFToggleGroup("Member")]
    [HideInInspector]
    public Boolean _BindMember = true;
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Name")]
    public Boolean _BindName = true;
    [uFrame.MVVM.Attributes.UFToggleGroup("IsLockPass")]
    [HideInInspector]
    public Boolean _BindIsLockPass = true;
    /// <summary>
    /// The default identifier.  (Leave empty to use GameObject name)
    /// </summary>
    public override System.String DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Returns the view-model type for this view.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(RoomInfoViewModel);
        }
    }
    
    /// <summary>
    /// The Typed ViewModel.
    /// </summary>
    public RoomInfoViewModel RoomInfo
    {
        get
        {
            // A direct cast, so a bound model of any other type throws InvalidCastException here.
            return (RoomInfoViewModel)this.ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        // The base call runs first, and the cast assumes the model matches ViewModelType.
        RoomInfoViewModel vm = ((RoomInfoViewModel)(model));
        vm.Member = this._Member;
        vm.IsLockPass = this._IsLockPass;
        vm.MaxMember = this._MaxMember;
        vm.Name = this._Name;
        vm.RoomId = this._RoomId;
    }
    
    /// <summary>
    /// Binds the data model to the view.
    /// </summary>
    public override void Bind()
    {
        // After the base binding, properties are bound in the order MaxMember, Member, Name,
        // IsLockPass.
        base.Bind();
        if (this._BindMaxMember)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.RoomInfo.MaxMemberProperty, MaxMemberChanged, this._MaxMemberOnlyWhenChanged);
        }
        if (this._BindMember)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.RoomInfo.MemberProperty, MemberChanged, this._MemberOnlyWhenChanged);
        }
        if (this._BindName)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.RoomInfo.NameProperty, NameChanged, this._NameOnlyWhenChanged);
        }
        if (this._BindIsLockPass)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.RoomInfo.IsLockPassProperty, IsLockPassChanged, this._IsLockPassOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hooks; a subclass overrides the ones it needs in order to show the changed value.
    /// </summary>
    public virtual void MaxMemberChanged(System.Int32 arg1)
    {
    }
    
    public virtual void MemberChanged(System.Int32 arg1)
    {
    }
    
    public virtual void NameChanged(System.String arg1)
    {
    }
    
    public virtual void IsLockPassChanged(System.Boolean arg1)
    {
    }
    
    public virtual void ExecuteLoadRoomInfo()
    {
        // A fresh command is built on each call, carrying this view's view model as Sender.
        RoomInfo.LoadRoomInfo.OnNext(new LoadRoomInfoCommand() { Sender = RoomInfo});
    }
}
