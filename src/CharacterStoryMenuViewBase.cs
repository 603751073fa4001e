/*
 * Base view for a CharacterStoryMenuViewModel. Its only binding mirrors the view model's
 * Categories collection into child views under _CategoriesParent: CategoriesCreateView creates
 * them, and the empty Added and Removed hooks are passed for changes.
 * ExecuteLoadCharacterStoryMenu sends a LoadCharacterStoryMenu command with the menu view model as
 * Sender. InitializeViewModel adds nothing to the base call, because this view has no seeded
 * properties.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.Serialization;


public class CharacterStoryMenuViewBase : ViewBase {
    
    [SerializeField()]
    [HideInInspector()]
    [FormerlySerializedAs("_Categoriesparent")]
    [UFGroup("Categories")]
    protected Transform _CategoriesParent;
    
    [UFGroup("Categories")]
    [SerializeField()]
    [HideInInspector()]
    [FormerlySerializedAs("_CategoriesviewFirst")]
    protected bool _CategoriesViewFirst = false;
    
    [HideInInspector()]
    [UFToggleGroup("Categories")]
    public bool _BindCategories = true;
    
    /// <summary>
    /// This is the default identifier for this specific view.  The IViewResolvers use this value when taking your ViewModels and trying to find the appropriate View.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(CharacterStoryMenuViewModel);
        }
    }
    
    /// <summary>
    /// The ViewModel instance for CharacterStoryMenu
    /// </summary>
    public CharacterStoryMenuViewModel CharacterStoryMenu {
        get {
            // A direct cast, so a view model of another type throws InvalidCastException.
            return ((CharacterStoryMenuViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        // When _BindCategories is false, Categories gets no child views from this view. The parent
        // and view-first flag are passed through unchanged.
        if ((this._BindCategories == true)) {
            this.BindToViewCollection(this.CharacterStoryMenu.Categories, this.CategoriesCreateView, this.CategoriesAdded, this.CategoriesRemoved, this._CategoriesParent, this._CategoriesViewFirst);
        }
    }
    
    /// <summary>
    /// By default, hands the category view model to InstantiateView. Override this to choose a
    /// different view.
    /// </summary>
    public virtual ViewBase CategoriesCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void CategoriesAdded(ViewBase view) {
    }
    
    public virtual void CategoriesRemoved(ViewBase view) {
    }
    
    public virtual void ExecuteLoadCharacterStoryMenu() {
        // Creates a fresh command on each call and pushes it to every subscriber of
        // LoadCharacterStoryMenu.
        this.CharacterStoryMenu.LoadCharacterStoryMenu.OnNext(new LoadCharacterStoryMenuCommand() {
            Sender = this.CharacterStoryMenu,
        });
    }
}
