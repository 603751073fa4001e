/*
 * Binds the test item view model's ReloadTestItem command to a handler that passes the sender to
 * an empty virtual ReloadTestItem.
 */
using System;
using UnityEngine;


public class TestItemControllerBase : uFrame.MVVM.Controller
{
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException for any view model that is not a TestItemViewModel.
        this.InitializeTestItem(((TestItemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new TestItemViewModel(string.Empty);
    }
    
    public virtual void InitializeTestItem(TestItemViewModel viewModel)
    {
        viewModel.ReloadTestItem.Action = new System.Action<ReloadTestItemCommand>(this.ReloadTestItemHandler);
    }
    
    public virtual void ReloadTestItem(TestItemViewModel viewModel)
    {
    }
    
    public virtual void ReloadTestItemHandler(ReloadTestItemCommand command)
    {
        // Null reaches the hook when the sender has another type.
        this.ReloadTestItem(command.Sender as TestItemViewModel);
    }
}
