/*
 * Binds the two icon-initialization commands of an EnemyIconViewModel to handlers during
 * Initialize. Each handler takes the view model from the command's Sender and calls an empty
 * virtual hook that a subclass fills in.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class EnemyIconControllerBase : Controller
{
    
    public EnemyIconControllerBase()
    {
        
    }
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeEnemyIcon(((EnemyIconViewModel)(viewModel)));
    }
    
    public override ViewModel CreateEmpty()
    {
        // Supplies a new EnemyIconViewModel, built with string.Empty as its constructor argument,
        // when the framework needs a blank one.
        return new EnemyIconViewModel(string.Empty);
    }
    
    public virtual void InitializeEnemyIcon(EnemyIconViewModel viewModel)
    {
        viewModel.OnInitEnemyIcon.Action = this.OnInitEnemyIconHandler;
        viewModel.OnInitMasterEnemyIcon.Action = this.OnInitMasterEnemyIconHandler;
    }
    
    public virtual void OnInitEnemyIcon(EnemyIconViewModel viewModel)
    {
    }
    
    public virtual void OnInitMasterEnemyIcon(EnemyIconViewModel viewModel)
    {
    }
    
    public virtual void OnInitEnemyIconHandler(OnInitEnemyIconCommand command)
    {
        // Sender is cast with as, so a sender of another type arrives here as null.
        this.OnInitEnemyIcon((command.Sender as EnemyIconViewModel));
    }
    
    public virtual void OnInitMasterEnemyIconHandler(OnInitMasterEnemyIconCommand command)
    {
        this.OnInitMasterEnemyIcon((command.Sender as EnemyIconViewModel));
    }
}
