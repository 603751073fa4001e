/*
 * Base controller for news items. It creates empty NewsViewModel instances and, on initialization,
 * wires the LoadNews and ClickThisNews signals to their handlers. Each handler casts the command's
 * Sender back to NewsViewModel and calls the matching overridable method; both methods are empty
 * here.
 */
using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine.Events;

public class NewsControllerBase : Controller
{
    public NewsControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The as-cast gives null for a view model of any other type.
        InitializeNews(viewModel as NewsViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new NewsViewModel(string.Empty);
    }

    public virtual void InitializeNews(NewsViewModel viewModel)
    {
        viewModel.LoadNews.Action = LoadNewsHandler;
        viewModel.ClickThisNews.Action = ClickThisNewsHandler;
    }
		
    public virtual void LoadNews(NewsViewModel viewModel)
    {

    }

    public virtual void ClickThisNews(NewsViewModel viewModel)
    {

    }

    public virtual void LoadNewsHandler(LoadNewsCommand command)
    {
		LoadNews(command.Sender as NewsViewModel);
    }

    public virtual void ClickThisNewsHandler(ClickThisNewsCommand command)
    {
		ClickThisNews(command.Sender as NewsViewModel);
    }
}
