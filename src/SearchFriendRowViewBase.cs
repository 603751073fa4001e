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
/// Base view for one row in the friend search results. Alongside property bindings, it wires the
/// AddFriend and Home buttons straight to view model commands.
/// </summary>
public class SearchFriendRowViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Seed values copied into the view model by InitializeViewModel. LastLogin is a long passed
    /// through unchanged, and this view attaches no unit to it.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Int32 _Level;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Boolean _ShowAdd;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Int64 _LastLogin;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Int64 _UserId;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Int64 _AvatarId;
    
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.String _Name;

#region UFields
    
    /// <summary>
    /// Setup x:Name="ShowAdd" y:PropertyName="_BindShowAdd"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("ShowAdd")]
    [UnityEngine.Serialization.FormerlySerializedAs("_ShowAddonlyWhenChanged")]
    protected System.Boolean _ShowAddOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="Level" y:PropertyName="_BindLevel"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Level")]
    [UnityEngine.Serialization.FormerlySerializedAs("_LevelonlyWhenChanged")]
    protected System.Boolean _LevelOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="AddFriend" y:PropertyName="_BindAddFriend"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("AddFriend")]
    [UnityEngine.Serialization.FormerlySerializedAs("_AddFriendbutton")]
    protected UnityEngine.UI.Button _AddFriendButton;
    
    /// <summary>
    /// Setup x:Name="Home" y:PropertyName="_BindHome"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Home")]
    [UnityEngine.Serialization.FormerlySerializedAs("_Homebutton")]
    protected UnityEngine.UI.Button _HomeButton;
    
    /// <summary>
    /// Setup x:Name="AvatarId" y:PropertyName="_BindAvatarId"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("AvatarId")]
    [UnityEngine.Serialization.FormerlySerializedAs("_AvatarIdonlyWhenChanged")]
    protected System.Boolean _AvatarIdOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="Name" y:PropertyName="_BindName"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Name")]
    [UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")]
    protected System.Boolean _NameOnlyWhenChanged;
    
    /// <summary>
    /// Setup x:Name="LastLogin" y:PropertyName="_BindLastLogin"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("LastLogin")]
    [UnityEngine.Serialization.FormerlySerializedAs("_LastLoginonlyWhenChanged")]
    protected System.Boolean _LastLoginOnlyWhenChanged;
#endregion
#region TFields
    
    /// <summary>
    /// Determines whether to data-bind ShowAdd
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowAdd")]
    public System.Boolean _BindShowAdd = true;
    
    /// <summary>
    /// Determines whether to data-bind Level
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Level")]
    public System.Boolean _BindLevel = true;
    
    /// <summary>
    /// Determines whether to data-bind AddFriend
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("AddFriend")]
    public System.Boolean _BindAddFriend = true;
    
    /// <summary>
    /// Determines whether to data-bind Home
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Home")]
    public System.Boolean _BindHome = true;
    
    /// <summary>
    /// Determines whether to data-bind AvatarId
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("AvatarId")]
    public System.Boolean _BindAvatarId = true;
    
    /// <summary>
    /// Determines whether to data-bind Name
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Name")]
    public System.Boolean _BindName = true;
    
    /// <summary>
    /// Determines whether to data-bind LastLogin
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("LastLogin")]
    public System.Boolean _BindLastLogin = true;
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
            return typeof(SearchFriendRowViewModel);
        }
    }
    
    /// <summary>
    /// Gets the View's ViewModel
    /// </summary>
    public SearchFriendRowViewModel SearchFriendRow {
        get {
            return ((SearchFriendRowViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Used to initialize the ViewModel with inspector bound values.
    /// </summary>
    /// <param name="model">The instance of the ViewModel to initialize.</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        SearchFriendRowViewModel vm = ((SearchFriendRowViewModel)(model));
        // The inspector values overwrite the view model after base initialization. A null _Name is
        // passed through.
        vm.Level = this._Level;
        vm.ShowAdd = this._ShowAdd;
        vm.LastLogin = this._LastLogin;
        vm.UserId = this._UserId;
        vm.AvatarId = this._AvatarId;
        vm.Name = this._Name;
    }
    
    public override void Bind() {
        base.Bind();
        if (this._BindShowAdd) {
            ViewBindings.BindProperty(this, this.SearchFriendRow.ShowAddProperty, this.ShowAddChanged, this._ShowAddOnlyWhenChanged);
        }
        if (this._BindLevel) {
            ViewBindings.BindProperty(this, this.SearchFriendRow.LevelProperty, this.LevelChanged, this._LevelOnlyWhenChanged);
        }
        if (this._BindAddFriend) {
            // A click on _AddFriendButton fires the view model's AddFriend command directly. No
            // view hook observes that command here, unlike Home.
            UGUIExtensions.BindButtonToCommand(this, this._AddFriendButton, this.SearchFriendRow.AddFriend);
        }
        if (this._BindHome) {
            // Home is bound twice under the same flag: once so HomeExecuted runs whenever the
            // command fires from any source, and once so the button click fires it. Turning
            // _BindHome off removes both.
            ViewBindings.BindCommandExecuted(this, this.SearchFriendRow.Home, this.HomeExecuted);
        }
        if (this._BindHome) {
            UGUIExtensions.BindButtonToCommand(this, this._HomeButton, this.SearchFriendRow.Home);
        }
        if (this._BindAvatarId) {
            ViewBindings.BindProperty(this, this.SearchFriendRow.AvatarIdProperty, this.AvatarIdChanged, this._AvatarIdOnlyWhenChanged);
        }
        if (this._BindName) {
            ViewBindings.BindProperty(this, this.SearchFriendRow.NameProperty, this.NameChanged, this._NameOnlyWhenChanged);
        }
        if (this._BindLastLogin) {
            ViewBindings.BindProperty(this, this.SearchFriendRow.LastLoginProperty, this.LastLoginChanged, this._LastLoginOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="ShowAdd"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void ShowAddChanged(bool arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="Level"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void LevelChanged(int arg1) {
    }
    
    /// <summary>
    /// Called each time the Home command is executed, whether it came from the button or from
    /// ExecuteHome. It is empty by default.
    /// </summary>
    public virtual void HomeExecuted(HomeCommand command) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="AvatarId"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void AvatarIdChanged(long arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="Name"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void NameChanged(string arg1) {
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="LastLogin"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void LastLoginChanged(long arg1) {
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="AddFriend"/&gt; command.
    /// </summary>
    public virtual void ExecuteAddFriend() {
        // Firing AddFriend from code goes through the same command stream as the button, with this
        // row's view model as sender so handlers know which user was chosen.
        this.SearchFriendRow.AddFriend.OnNext(new AddFriendCommand() {
                    Sender = this.SearchFriendRow,
        });
    }
    
    /// <summary>
    /// Inject this method into the controller method that is bound to the &lt;see cref="Home"/&gt; command.
    /// </summary>
    public virtual void ExecuteHome() {
        // This also triggers HomeExecuted through the command binding when _BindHome is true.
        this.SearchFriendRow.Home.OnNext(new HomeCommand() {
                    Sender = this.SearchFriendRow,
        });
    }
}
