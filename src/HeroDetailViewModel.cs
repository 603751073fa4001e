/*
 * Concrete hero detail view model; adds nothing and passes the id to its base.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class HeroDetailViewModel : HeroDetailViewModelBase
{

    public HeroDetailViewModel(string id) 
	:
		base(id)
    {
    

    }
}
