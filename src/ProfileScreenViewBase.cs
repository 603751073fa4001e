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
/// Base view for the profile screen. It has no inspector-seeded properties; its only binding is the
/// ListHero collection of FriendHeroViewModel items.
/// </summary>
public class ProfileScreenViewBase : uFrame.MVVM.Views.ViewBase {

#region UFields
    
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
#endregion
#region TFields
    
    /// <summary>
    /// Determines whether to data-bind ListHero
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ListHero")]
    public System.Boolean _BindListHero = true;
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
            return typeof(ProfileScreenViewModel);
        }
    }
    
    /// <summary>
    /// Gets the View's ViewModel
    /// </summary>
    public ProfileScreenViewModel ProfileScreen {
        get {
            return ((ProfileScreenViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Used to initialize the ViewModel with inspector bound values.
    /// </summary>
    /// <param name="model">The instance of the ViewModel to initialize.</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        // There are no inspector values to copy here, so only the base initialization runs.
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        // The collection binding uses the same FriendHeroViewModel row type as the friend screen,
        // so one hero row prefab can serve both screens. A null _ListHeroParent lets the binding
        // pick the parent.
        if (this._BindListHero) {
            ViewBindings.BindToViewCollection<FriendHeroViewModel>(this, this.ProfileScreen.ListHero, this.ListHeroCreateView, this.ListHeroAdded, this.ListHeroRemoved, this._ListHeroParent, this._ListHeroViewFirst);
        }
    }
    
    /// <summary>
    /// Factory method for creating Views for the ListHero collection.
    /// </summary>
    /// <param name="viewModel">The View Model to create a View for.</param>
    /// <returns>The View for the specified ViewModel.</returns>
    public virtual uFrame.MVVM.Views.ViewBase ListHeroCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        // This is the factory for each hero row. Override it to pick a specific view; the default
        // uses the base instantiation.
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
    /// Inject this method into the controller method that is bound to the &lt;see cref="LoadListHero"/&gt; command.
    /// </summary>
    public virtual void ExecuteLoadListHero() {
        // This sends a LoadListHeroCommand with the screen's view model as sender. Any loaded
        // heroes reach the UI only through the ListHero collection binding.
        this.ProfileScreen.LoadListHero.OnNext(new LoadListHeroCommand() {
                    Sender = this.ProfileScreen,
        });
    }
}
