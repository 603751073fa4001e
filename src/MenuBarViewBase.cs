/*
 * Connects a MenuBarViewModel to a menu bar view. InitializeViewModel seeds IsOpenMenu from the
 * inspector. Bind subscribes ToggleMenuExecuted to the ToggleMenu command and IsOpenMenuChanged to
 * the IsOpenMenu property when their flags allow. The Execute methods push new commands with the
 * model as Sender: two forms for toggling the menu, one of which sets Argument, and one method for
 * each menu that can be opened.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuBarViewBase : ViewBase {
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _IsOpenMenu;
    

    /// <summary>
    /// Passed as BindProperty's third argument for IsOpenMenu. FormerlySerializedAs keeps values
    /// saved under the older lowercase name.
    /// </summary>
    [FormerlySerializedAs("_IsOpenMenuonlyWhenChanged")]
    [SerializeField]
    [UFGroup("IsOpenMenu")]
    [HideInInspector]
    protected bool _IsOpenMenuOnlyWhenChanged;
    
    // Events
    [UFToggleGroup("ToggleMenu")]
    [HideInInspector]
    public bool _BindToggleMenu = true;
    
    [UFToggleGroup("IsOpenMenu")]
    [HideInInspector]
    public bool _BindIsOpenMenu = true;
    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
        }
    
    public override Type ViewModelType {
        get { return typeof(MenuBarViewModel) ; }
    }
    
    public MenuBarViewModel MenuBar
    {
        get { return ((MenuBarViewModel)(base.ViewModelObject)); }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        MenuBarViewModel viewModel = ((MenuBarViewModel)(model));
        // Copied once while the model is initialized; this class reads _IsOpenMenu nowhere else.
        viewModel.IsOpenMenu = _IsOpenMenu;
    }
    
    public override void Bind() {
        base.Bind();
        // Each subscription depends only on its own flag, so either the command or the property
        // binding can be switched off alone.
        if (_BindToggleMenu) {
            this.BindCommandExecuted(MenuBar.ToggleMenu, ToggleMenuExecuted);
        }


        if (_BindIsOpenMenu) {
            this.BindProperty(MenuBar.IsOpenMenuProperty, IsOpenMenuChanged, _IsOpenMenuOnlyWhenChanged);
        }


    }
    // Command Methods
    public virtual void ToggleMenuExecuted(ToggleMenuCommand command) {
    }
    
    
    // Property Changed Methods
    
    public virtual void IsOpenMenuChanged(bool arg1) {
    }
    
    // Execute Methods
    public virtual void ExecuteToggleMenu() {
        MenuBar.ToggleMenu.OnNext(new ToggleMenuCommand() {
            Sender = MenuBar,
        });
    }
    
    public virtual void ExecuteOpenGuildMenu() {
        // Bind attaches no handler to any Open…Menu command in this class; these methods only push
        // them.
        MenuBar.OpenGuildMenu.OnNext(new OpenGuildMenuCommand() {
            Sender = MenuBar,
        });
    }
    
    public virtual void ExecuteOpenHeroMenu() {
        MenuBar.OpenHeroMenu.OnNext(new OpenHeroMenuCommand() {
            Sender = MenuBar,
        });
    }
    
    public virtual void ExecuteOpenQuestMenu() {
        MenuBar.OpenQuestMenu.OnNext(new OpenQuestMenuCommand() {
            Sender = MenuBar,
        });
    }
    
    public virtual void ExecuteOpenSocialMenu() {
        MenuBar.OpenSocialMenu.OnNext(new OpenSocialMenuCommand() {
            Sender = MenuBar,
        });
    }
    
    public virtual void ExecuteOpenAdventureMenu() {
        MenuBar.OpenAdventureMenu.OnNext(new OpenAdventureMenuCommand() {
            Sender = MenuBar,
        });
    }
    
    public virtual void ExecuteOpenChallengeMenu() {
        MenuBar.OpenChallengeMenu.OnNext(new OpenChallengeMenuCommand() {
            Sender = MenuBar,
        });
    }
    
    public virtual void ExecuteOpenEquipMenu() {
        MenuBar.OpenEquipMenu.OnNext(new OpenEquipMenuCommand() {
            Sender = MenuBar,
        });
    }
    
    /// <summary>
    /// Sends on the same ToggleMenu stream as ExecuteToggleMenu, but sets Argument from arg. The
    /// parameterless form leaves it at its default.
    /// </summary>
    public virtual void ExecuteToggleMenu(bool arg) {
        MenuBar.ToggleMenu.OnNext(new ToggleMenuCommand() {
            Sender = MenuBar,
            Argument = arg,
        });
    }
}
