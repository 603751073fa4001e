/// <summary>
/// Base views that connect two uFrame MVVM view models to Unity scenes. SearchViewBase links a
/// search view model's result list, commands, nickname input and ShowEmpty flag to overridable
/// handlers, and SendListHonorPopupViewBase does the same for a popup's CurrentUser property. In
/// each class, InitializeViewModel copies inspector-set field values into the view model, and Bind
/// then attaches only the bindings whose _Bind toggle is true. The handler methods are empty
/// virtual hooks for subclasses to override, while the Execute methods push new command objects
/// into the view model's command streams.
/// </summary>
public class SearchViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Copied into the view model's Nickname in InitializeViewModel, so it sets the starting value
    /// only.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public string _Nickname;
    
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public bool _ShowEmpty;
    
    /// <summary>
    /// FormerlySerializedAs lets Unity load values saved under the older field name, so existing
    /// scene references to the input field survive.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Nickname")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Nicknameinput")]
    protected UnityEngine.UI.InputField _NicknameInput;
    
    /// <summary>
    /// Passed unchanged as the last argument of the ShowEmpty BindProperty call in Bind.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("_ShowEmptyonlyWhenChanged")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("ShowEmpty")]
    protected bool _ShowEmptyOnlyWhenChanged;
    
    /// <summary>
    /// Each toggle defaults to true; clearing one makes Bind skip that binding, so the matching
    /// handler below is never attached.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("ResultList")]
    [UnityEngine.HideInInspector]
    public bool _BindResultList = true;
    
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("SortResult")]
    public bool _BindSortResult = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Nickname")]
    [UnityEngine.HideInInspector]
    public bool _BindNickname = true;
    
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ResetResult")]
    public bool _BindResetResult = true;
    
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowEmpty")]
    public bool _BindShowEmpty = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(SearchViewModel);
        }
    }

    /// <summary>
    /// Plain cast of ViewModelObject: yields null when none is set and throws InvalidCastException
    /// if it is another view model type.
    /// </summary>
    public SearchViewModel Search {
        get {
            return ((SearchViewModel)(this.ViewModelObject));
        }
    }

    /// <summary>
    /// The base call runs first, then inspector values overwrite the model's Nickname and
    /// ShowEmpty; the cast assumes the model is a SearchViewModel.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        SearchViewModel castedModel = ((SearchViewModel)(model));
        castedModel.Nickname = this._Nickname;
        castedModel.ShowEmpty = this._ShowEmpty;
    }

    /// <summary>
    /// For example, with _BindSortResult false and the others true, SortResultExecuted is never
    /// hooked but the other four bindings are still made.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if ((this._BindResultList == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindCollection(this, this.Search.ResultList, this.ResultListOnAdd, this.ResultListOnRemove);
        }
        if ((this._BindSortResult == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Search.SortResult, this.SortResultExecuted);
        }
        if ((this._BindNickname == true)) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindInputFieldToProperty(this, this._NicknameInput, this.Search.NicknameProperty);
        }
        if ((this._BindResetResult == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Search.ResetResult, this.ResetResultExecuted);
        }
        if ((this._BindShowEmpty == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Search.ShowEmptyProperty, this.ShowEmptyChanged, this._ShowEmptyOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hooks; subclasses override them to react to list changes, executed commands and
    /// ShowEmpty updates.
    /// </summary>
    public virtual void ResultListOnAdd(SearchFriendRowViewModel arg1) {
    }

    public virtual void ResultListOnRemove(SearchFriendRowViewModel arg1) {
    }

    public virtual void SortResultExecuted(SortResultCommand command) {
    }

    public virtual void ResetResultExecuted(ResetResultCommand command) {
    }

    public virtual void ShowEmptyChanged(bool arg1) {
    }

    /// <summary>
    /// Each Execute method builds a fresh command whose Sender is the current view model, so Search
    /// must be non-null before it is called.
    /// </summary>
    public virtual void ExecuteResetResult() {
        this.Search.ResetResult.OnNext(new ResetResultCommand() {
                    Sender = this.Search,});
    }

    public virtual void ExecuteSortResult() {
        this.Search.SortResult.OnNext(new SortResultCommand() {
                    Sender = this.Search,});
    }

    public virtual void ExecuteOnShow() {
        this.Search.OnShow.OnNext(new OnShowCommand() {
                    Sender = this.Search,});
    }

    /// <summary>
    /// Search.Search is the view model's Search command stream, not this view's Search property.
    /// </summary>
    public virtual void ExecuteSearch() {
        this.Search.Search.OnNext(new SearchCommand() {
                    Sender = this.Search,});
    }
}

public class SendListHonorPopupViewBase : uFrame.MVVM.Views.ViewBase {
    
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public UserInfo _CurrentUser;
    
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    public bool _Showing;
    
    /// <summary>
    /// Forwarded as the final BindProperty argument for CurrentUser in Bind.
    /// </summary>
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentUseronlyWhenChanged")]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("CurrentUser")]
    protected bool _CurrentUserOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentUser")]
    [UnityEngine.HideInInspector]
    public bool _BindCurrentUser = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(SendListHonorPopupViewModel);
        }
    }

    public SendListHonorPopupViewModel SendListHonorPopup {
        get {
            return ((SendListHonorPopupViewModel)(this.ViewModelObject));
        }
    }

    /// <summary>
    /// Copies the serialized CurrentUser reference and Showing flag into the model after the base
    /// initialization.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        SendListHonorPopupViewModel castedModel = ((SendListHonorPopupViewModel)(model));
        castedModel.CurrentUser = this._CurrentUser;
        castedModel.Showing = this._Showing;
    }

    /// <summary>
    /// CurrentUser is the only binding here; Showing is set at initialization but has no change
    /// handler.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if ((this._BindCurrentUser == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.SendListHonorPopup.CurrentUserProperty, this.CurrentUserChanged, this._CurrentUserOnlyWhenChanged);
        }
    }

    public virtual void CurrentUserChanged(UserInfo arg1) {
    }

    /// <summary>
    /// Cancel and Send take no arguments beyond the Sender, which is set to the popup's view model.
    /// </summary>
    public virtual void ExecuteCancel() {
        this.SendListHonorPopup.Cancel.OnNext(new CancelCommand() {
                    Sender = this.SendListHonorPopup,});
    }

    public virtual void ExecuteSend() {
        this.SendListHonorPopup.Send.OnNext(new SendCommand() {
                    Sender = this.SendListHonorPopup,});
    }
}
