/*
 * Base controller for help pages. It creates empty PageViewModel instances and routes a page's
 * ClickThisPage signal through ClickThisPageHandler to the overridable ClickThisPage, which is
 * empty here. HelpMenuController subscribes to the same signal to change the current page.
 */
using UnityEngine;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine.Events;

public class PageControllerBase : Controller
{
    public PageControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializePage(viewModel as PageViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new PageViewModel(string.Empty);
    }

    public virtual void InitializePage(PageViewModel viewModel)
    {
        viewModel.ClickThisPage.Action = ClickThisPageHandler;
    }
		
    public virtual void ClickThisPage(PageViewModel viewModel)
    {

    }

    public virtual void ClickThisPageHandler(ClickThisPageCommand command)
    {
		// A sender of another type reaches ClickThisPage as null.
		ClickThisPage(command.Sender as PageViewModel);
    }
}
