/*
 * Extends HeroBoxContainerController for HeroListViewModel, adding nine commands that Initialize
 * binds after the parent's own setup. Seven handlers pass the command object itself to their hook,
 * so an override can read Sender and any fields the command carries. ChangeHeroMaterialTab and
 * ChangeHeroTab pass only the view model. All hooks are empty here, so leader changes, locking,
 * deck removal, skin changes and popup handling depend on subclass overrides.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroListControllerBase : HeroBoxContainerController
{
    
    public HeroListControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // The parent's Initialize runs first. The cast then throws InvalidCastException unless the
        // view model is a HeroListViewModel.
        base.Initialize(viewModel);
        this.InitializeHeroList(((HeroListViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroListViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroList(HeroListViewModel viewModel)
    {
        // Overriding InitializeHeroList without calling base leaves these nine Actions unset.
        viewModel.ChangeLeader.Action = this.ChangeLeaderHandler;
        viewModel.CloseCommonModel.Action = this.CloseCommonModelHandler;
        viewModel.OpenPopupHeroDetail.Action = this.OpenPopupHeroDetailHandler;
        viewModel.RemoveFromDeck.Action = this.RemoveFromDeckHandler;
        viewModel.LockHero.Action = this.LockHeroHandler;
        viewModel.ChangeHeroMaterialTab.Action = this.ChangeHeroMaterialTabHandler;
        viewModel.ExpandHeroBox.Action = this.ExpandHeroBoxHandler;
        viewModel.ChangeUserHeroSkin.Action = this.ChangeUserHeroSkinHandler;
        viewModel.ChangeHeroTab.Action = this.ChangeHeroTabHandler;
    }
    
    public virtual void ChangeHeroMaterialTab(HeroListViewModel viewModel)
    {
    }
    
    public virtual void ChangeHeroTab(HeroListViewModel viewModel)
    {
    }
    
    public virtual void ChangeLeaderHandler(ChangeLeaderCommand command)
    {
        // viewModel is null when Sender is not a HeroListViewModel, while arg.Sender still holds
        // the original object.
        this.ChangeLeader((command.Sender as HeroListViewModel), command);
    }
    
    public virtual void CloseCommonModelHandler(CloseCommonModelCommand command)
    {
        this.CloseCommonModel((command.Sender as HeroListViewModel), command);
    }
    
    public virtual void OpenPopupHeroDetailHandler(OpenPopupHeroDetailCommand command)
    {
        this.OpenPopupHeroDetail((command.Sender as HeroListViewModel), command);
    }
    
    public virtual void RemoveFromDeckHandler(RemoveFromDeckCommand command)
    {
        this.RemoveFromDeck((command.Sender as HeroListViewModel), command);
    }
    
    public virtual void LockHeroHandler(LockHeroCommand command)
    {
        this.LockHero((command.Sender as HeroListViewModel), command);
    }
    
    public virtual void ChangeHeroMaterialTabHandler(ChangeHeroMaterialTabCommand command)
    {
        // Tab-change commands carry nothing extra, so only the view model is forwarded.
        this.ChangeHeroMaterialTab((command.Sender as HeroListViewModel));
    }
    
    public virtual void ExpandHeroBoxHandler(ExpandHeroBoxCommand command)
    {
        // Passes the whole ExpandHeroBoxCommand, like the other command-passing handlers here.
        this.ExpandHeroBox((command.Sender as HeroListViewModel), command);
    }
    
    public virtual void ChangeUserHeroSkinHandler(ChangeUserHeroSkinCommand command)
    {
        this.ChangeUserHeroSkin((command.Sender as HeroListViewModel), command);
    }
    
    public virtual void ChangeHeroTabHandler(ChangeHeroTabCommand command)
    {
        this.ChangeHeroTab((command.Sender as HeroListViewModel));
    }
    
    /// <summary>
    /// Empty hook. arg is the executed ChangeLeaderCommand, so its Sender matches viewModel
    /// whenever the as cast succeeded.
    /// </summary>
    public virtual void ChangeLeader(HeroListViewModel viewModel, ChangeLeaderCommand arg)
    {
    }
    
    public virtual void CloseCommonModel(HeroListViewModel viewModel, CloseCommonModelCommand arg)
    {
    }
    
    public virtual void OpenPopupHeroDetail(HeroListViewModel viewModel, OpenPopupHeroDetailCommand arg)
    {
    }
    
    public virtual void RemoveFromDeck(HeroListViewModel viewModel, RemoveFromDeckCommand arg)
    {
    }
    
    public virtual void LockHero(HeroListViewModel viewModel, LockHeroCommand arg)
    {
    }
    
    public virtual void ExpandHeroBox(HeroListViewModel viewModel, ExpandHeroBoxCommand arg)
    {
    }
    
    public virtual void ChangeUserHeroSkin(HeroListViewModel viewModel, ChangeUserHeroSkinCommand arg)
    {
    }
}
