/*
 * Keeps the help menu's page list in step with the help pages returned by NewsService. On load, it
 * reuses the page view model whose Master matches each entry, or creates and wires a new one. It
 * then removes any page that no longer matches an entry. Clicking a page makes it the menu's
 * current page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;


public class HelpMenuController : HelpMenuControllerBase
{
	public override void LoadHelpMenu(HelpMenuViewModel viewModel)
	{
		base.LoadHelpMenu(viewModel);

        var listPageRemove = new List<PageViewModel>();
        var listPageAvailable = new List<PageViewModel>();
        var listNewsMaster = Service<NewsService>.Instance.GetAllHelpPages();

        // Example: if the service returns entries A and B and Pages holds pages for A and C, the
        // page for A is reused, B gets a new page and C's page is removed.
        foreach (var news in listNewsMaster)
        {
        	// The match uses == on Master, so a page is reused only for the same entry; null slots
        	// in Pages are skipped.
        	var pageVM = viewModel.Pages.FirstOrDefault(x => x != null && x.Master == news);

        	if (pageVM == null)
        	{
        		// The click subscription is attached only when a page is created, so a reused page
        		// does not gain a second subscription.
        		pageVM = this.CreateViewModel<PageViewModel>();
                // add event click page
        		pageVM.ClickThisPage.Subscribe(com => { OnClickPage(viewModel, com.Sender as PageViewModel); });

        		viewModel.Pages.Add(pageVM);
        	}

        	// Set for both new and reused pages; for a new page this is what links it to its
        	// entry.
        	pageVM.Master = news;
        	listPageAvailable.Add(pageVM);
        }

        // Pages to drop are collected first, because removing from Pages while enumerating it
        // would break the enumeration.
        foreach (var p in viewModel.Pages)
        {
            if (!listPageAvailable.Contains(p))
            {
                listPageRemove.Add(p);
            }
        }

        // remove pages whose news was deleted
        foreach (var p in listPageRemove)
        {
            viewModel.Pages.Remove(p);
        }
    }

    /// <summary>
    /// Event click on page
    /// </summary>
    /// <param name="viewModel"> VM ScreenHelp </param>
    /// <param name="page"> Click VM of page </param>
    private void OnClickPage(HelpMenuViewModel viewModel, PageViewModel page)
    {
        viewModel.Current = page;
    }
}
