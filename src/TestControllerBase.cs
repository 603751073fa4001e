/*
 * Binds the test view model's three commands, two test actions and a load, to handlers that pass
 * the sending view model to same-named virtual methods, all empty here.
 */
using System;
using UnityEngine;


public class TestControllerBase : uFrame.MVVM.Controller
{
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Base setup runs first, and the cast throws InvalidCastException unless the view model is
        // a TestViewModel.
        this.InitializeTest(((TestViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new TestViewModel(string.Empty);
    }
    
    public virtual void InitializeTest(TestViewModel viewModel)
    {
        // Overriding this without calling base leaves the three commands unbound.
        viewModel.DoTest2.Action = new System.Action<DoTest2Command>(this.DoTest2Handler);
        viewModel.DoTest1.Action = new System.Action<DoTest1Command>(this.DoTest1Handler);
        viewModel.LoadTest.Action = new System.Action<LoadTestCommand>(this.LoadTestHandler);
    }
    
    public virtual void DoTest2(TestViewModel viewModel)
    {
    }
    
    public virtual void DoTest1(TestViewModel viewModel)
    {
    }
    
    public virtual void LoadTest(TestViewModel viewModel)
    {
    }
    
    public virtual void DoTest2Handler(DoTest2Command command)
    {
        // A sender of another type arrives as null.
        this.DoTest2(command.Sender as TestViewModel);
    }
    
    public virtual void DoTest1Handler(DoTest1Command command)
    {
        this.DoTest1(command.Sender as TestViewModel);
    }
    
    public virtual void LoadTestHandler(LoadTestCommand command)
    {
        this.LoadTest(command.Sender as TestViewModel);
    }
}
