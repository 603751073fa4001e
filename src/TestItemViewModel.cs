/*
 * Concrete test item view model; Slogan is a plain field outside the property wrappers.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class TestItemViewModel : TestItemViewModelBase
{
    public string Slogan;

    public TestItemViewModel(string id) 
	:
		base(id)
    {
    

    }
}
