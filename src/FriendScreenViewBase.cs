using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;


/// <summary>
/// Base view for the friend screen. The inspector fields seed a fresh FriendScreenViewModel, Bind
/// wires each property to its virtual Changed hook, and the Execute methods push commands onto the
/// view model's streams. Subclasses override the empty hooks to drive the UI.
/// </summary>
public class FriendScreenViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Serialized seed values. They are copied into the view model only by InitializeViewModel, so
    /// editing them at runtime does not reach an already bound view model.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Int64 _UserId;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.String _DeckName;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Int64 _RemainSendPointTime;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Int32 _Level;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Int64 _AvatarId;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Boolean _ShowAdd;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Boolean _ShowHero;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.String _Nickname;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Boolean _AlreadyFriend;

#region UFields
    
    /// <summary>
    /// Setup x:Name="Level" y:PropertyName="_BindLevel"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Level")]
    [UnityEngine.Serialization.FormerlySerializedAs("_LevelonlyWhenChanged")]
    protected System.Boolean _LevelOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="Nickname" y:PropertyName="_BindNickname"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Nickname")]
    [UnityEngine.Serialization.FormerlySerializedAs("_NicknameonlyWhenChanged")]
    protected System.Boolean _NicknameOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="ShowHero" y:PropertyName="_BindShowHero"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("ShowHero")]
    [UnityEngine.Serialization.FormerlySerializedAs("_ShowHeroonlyWhenChanged")]
    protected System.Boolean _ShowHeroOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="RemainSendPointTime" y:PropertyName="_BindRemainSendPointTime"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("RemainSendPointTime")]
    [UnityEngine.Serialization.FormerlySerializedAs("_RemainSendPointTimeonlyWhenChanged")]
    protected System.Boolean _RemainSendPointTimeOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="AvatarId" y:PropertyName="_BindAvatarId"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("AvatarId")]
    [UnityEngine.Serialization.FormerlySerializedAs("_AvatarIdonlyWhenChanged")]
    protected System.Boolean _AvatarIdOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="DeckName" y:PropertyName="_BindDeckName"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("DeckName")]
    [UnityEngine.Serialization.FormerlySerializedAs("_DeckNameonlyWhenChanged")]
    protected System.Boolean _DeckNameOnlyWhenChanged;
    
    /// <summary>
    /// The ViewBase to use as the parent for instances created for ListHero. If not set the binding will traverse the hierarchy to find a parent.
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("ListHero")]
    [UnityEngine.Serialization.FormerlySerializedAs("_ListHeroparent")]
    protected UnityEngine.Transform _ListHeroParent;
    
    /// <summary>
    /// Setup x:Name="ListHero" y:PropertyName="_BindListHero"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("ListHero")]
    [UnityEngine.Serialization.FormerlySerializedAs("_ListHeroviewFirst")]
    protected System.Boolean _ListHeroViewFirst;
    
    /// <summary>
    /// Setup x:Name="ShowAdd" y:PropertyName="_BindShowAdd"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("ShowAdd")]
    [UnityEngine.Serialization.FormerlySerializedAs("_ShowAddonlyWhenChanged")]
    protected System.Boolean _ShowAddOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="AlreadyFriend" y:PropertyName="_BindAlreadyFriend"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("AlreadyFriend")]
    [UnityEngine.Serialization.FormerlySerializedAs("_AlreadyFriendonlyWhenChanged")]
    protected System.Boolean _AlreadyFriendOnlyWhenChanged;
#endregion
#region TFields
    
    /// <summary>
    /// Determines whether to data-bind Level
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Level")]
    public System.Boolean _BindLevel = true;
    
    /// <summary>
    /// Determines whether to data-bind Nickname
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Nickname")]
    public System.Boolean _BindNickname = true;
    
    /// <summary>
    /// Determines whether to data-bind ShowHero
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowHero")]
    public System.Boolean _BindShowHero = true;
    
    /// <summary>
    /// Determines whether to data-bind RemainSendPointTime
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("RemainSendPointTime")]
    public System.Boolean _BindRemainSendPointTime = true;
    
    /// <summary>
    /// Determines whether to data-bind AvatarId
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("AvatarId")]
    public System.Boolean _BindAvatarId = true;
    
    /// <summary>
    /// Determines whether to data-bind DeckName
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("DeckName")]
    public System.Boolean _BindDeckName = true;
    
    /// <summary>
    /// Determines whether to data-bind ListHero
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ListHero")]
    public System.Boolean _BindListHero = true;
    
    /// <summary>
    /// Determines whether to data-bind ShowAdd
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowAdd")]
    public System.Boolean _BindShowAdd = true;
    
    /// <summary>
    /// Determines whether to data-bind AlreadyFriend
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("AlreadyFriend")]
    public System.Boolean _BindAlreadyFriend = true;
#endregion

    /// <summary>
    /// Gets the default identifier for this element.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Gets the ViewModel type associated with this element.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(FriendScreenViewModel);
        }
    }
    
    /// <summary>
    /// Gets the View's ViewModel
    /// </summary>
    public FriendScreenViewModel FriendScreen {
        get {
            // This is a direct cast, so it throws if ViewModelObject holds another view model
            // type, and it yields null before a view model is assigned. Bind and the Execute
            // methods all go through it.
            return ((FriendScreenViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Used to initialize the ViewModel with inspector bound values.
    /// </summary>
    /// <param name="model">The instance of the ViewModel to initialize.</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        // The base call runs first, so these inspector values overwrite anything the base
        // initialization placed on the same properties.
        base.InitializeViewModel(model);
        FriendScreenViewModel vm = ((FriendScreenViewModel)(model));
        // Each view model property is set from its inspector field in turn. A null _DeckName or
        // _Nickname is passed through as is.
        vm.UserId = this._UserId;
        vm.DeckName = this._DeckName;
        vm.RemainSendPointTime = this._RemainSendPointTime;
        vm.Level = this._Level;
        vm.AvatarId = this._AvatarId;
        vm.ShowAdd = this._ShowAdd;
        vm.ShowHero = this._ShowHero;
        vm.Nickname = this._Nickname;
        vm.AlreadyFriend = this._AlreadyFriend;
    }
    
    public override void Bind() {
        // The base binding runs before the per-property bindings, so base setup is already in
        // place when the first Changed hook fires.
        base.Bind();
        // Each _BindX flag lets a scene opt out of one binding. With the flag off, the matching
        // Changed hook is never called by this view. The OnlyWhenChanged flag is handed to
        // BindProperty to decide whether the hook also fires immediately with the current value.
        if (this._BindLevel) {
            ViewBindings.BindProperty(this, this.FriendScreen.LevelProperty, this.LevelChanged, this._LevelOnlyWhenChanged);
        }
        if (this._BindNickname) {
            ViewBindings.BindProperty(this, this.FriendScreen.NicknameProperty, this.NicknameChanged, this._NicknameOnlyWhenChanged);
        }
        if (this._BindShowHero) {
            ViewBindings.BindProperty(this, this.FriendScreen.ShowHeroProperty, this.ShowHeroChanged, this._ShowHeroOnlyWhenChanged);
        }
        if (this._BindRemainSendPointTime) {
            ViewBindings.BindProperty(this, this.FriendScreen.RemainSendPointTimeProperty, this.RemainSendPointTimeChanged, this._RemainSendPointTimeOnlyWhenChanged);
        }
        if (this._BindAvatarId) {
            ViewBindings.BindProperty(this, this.FriendScreen.AvatarIdProperty, this.AvatarIdChanged, this._AvatarIdOnlyWhenChanged);
        }
        if (this._BindDeckName) {
            ViewBindings.BindProperty(this, this.FriendScreen.DeckNameProperty, this.DeckNameChanged, this._DeckNameOnlyWhenChanged);
        }
        if (this._BindListHero) {
            // Hero rows are created through ListHeroCreateView and reported through ListHeroAdded
            // and ListHeroRemoved. A null _ListHeroParent leaves the choice of parent to the
            // binding, and _ListHeroViewFirst is passed straight through.
            ViewBindings.BindToViewCollection<FriendHeroViewModel>(this, this.FriendScreen.ListHero, this.ListHeroCreateView, this.ListHeroAdded, this.ListHeroRemoved, this._ListHeroParent, this._ListHeroViewFirst);
        }
        if (this._BindShowAdd) {
            ViewBindings.BindProperty(this, this.FriendScreen.ShowAddProperty, this.ShowAddChanged, this._ShowAddOnlyWhenChanged);
        }
        if (this._BindAlreadyFriend) {
            ViewBindings.BindProperty(this, this.FriendScreen.AlreadyFriendProperty, this.AlreadyFriendChanged, this._AlreadyFriendOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="Level"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void LevelChanged(int arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="Nickname"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void NicknameChanged(string arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="ShowHero"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void ShowHeroChanged(bool arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="RemainSendPointTime"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void RemainSendPointTimeChanged(long arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="AvatarId"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void AvatarIdChanged(long arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="DeckName"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void DeckNameChanged(string arg1) {
    }
    
    /// <summary>
    /// Factory method for creating Views for the ListHero collection.
    /// </summary>
    /// <param name="viewModel">The View Model to create a View for.</param>
    /// <returns>The View for the specified ViewModel.</returns>
    public virtual uFrame.MVVM.Views.ViewBase ListHeroCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        // Override this to choose the prefab or view per hero view model; the default defers to
        // the base instantiation.
        return base.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Using the &lt;see cref="ListHero"/&gt; setter to add View to collection will cause this function to be invoked.
    /// </summary>
    /// <param name="view"></param>
    public virtual void ListHeroAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    /// <summary>
    /// Using the &lt;see cref="ListHero"/&gt; setter to remove View from collection will cause this function to be invoked.
    /// </summary>
    /// <param name="view"></param>
    public virtual void ListHeroRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="ShowAdd"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void ShowAddChanged(bool arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="AlreadyFriend"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void AlreadyFriendChanged(bool arg1) {
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="LoadRaidDeck1"/&gt; command.
    /// </summary>
    public virtual void ExecuteLoadRaidDeck1() {
        // Every Execute method sends a new command whose Sender is this screen's view model, so
        // handlers can find the source screen. These calls throw if no view model is bound yet.
        this.FriendScreen.LoadRaidDeck1.OnNext(new LoadRaidDeck1Command() {
                    Sender = this.FriendScreen,
        });
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="OpenHeroList"/&gt; command.
    /// </summary>
    public virtual void ExecuteOpenHeroList() {
        this.FriendScreen.OpenHeroList.OnNext(new OpenHeroListCommand() {
                    Sender = this.FriendScreen,
        });
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="Attack"/&gt; command.
    /// </summary>
    public virtual void ExecuteAttack() {
        this.FriendScreen.Attack.OnNext(new AttackCommand() {
                    Sender = this.FriendScreen,
        });
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="LoadDefaultDeck"/&gt; command.
    /// </summary>
    public virtual void ExecuteLoadDefaultDeck() {
        this.FriendScreen.LoadDefaultDeck.OnNext(new LoadDefaultDeckCommand() {
                    Sender = this.FriendScreen,
        });
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="SendHonor"/&gt; command.
    /// </summary>
    public virtual void ExecuteSendHonor() {
        // SendHonor carries no payload beyond the sender; any target or cooldown data must come
        // from the view model itself, such as UserId or RemainSendPointTime.
        this.FriendScreen.SendHonor.OnNext(new SendHonorCommand() {
                    Sender = this.FriendScreen,
        });
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="LoadRaidDeck2"/&gt; command.
    /// </summary>
    public virtual void ExecuteLoadRaidDeck2() {
        this.FriendScreen.LoadRaidDeck2.OnNext(new LoadRaidDeck2Command() {
                    Sender = this.FriendScreen,
        });
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="AddFriend"/&gt; command.
    /// </summary>
    public virtual void ExecuteAddFriend() {
        this.FriendScreen.AddFriend.OnNext(new AddFriendCommand() {
                    Sender = this.FriendScreen,
        });
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="LoadArenaDeck"/&gt; command.
    /// </summary>
    public virtual void ExecuteLoadArenaDeck() {
        this.FriendScreen.LoadArenaDeck.OnNext(new LoadArenaDeckCommand() {
                    Sender = this.FriendScreen,
        });
    }
}
