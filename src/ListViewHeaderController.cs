using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the ListViewHeader ViewModel
/// </summary>
public class ListViewHeaderController : ListViewHeaderControllerBase
{
	/// <summary>
	/// Adds no behaviour beyond the generated base controller.
	/// </summary>
	public ListViewHeaderController()
	{
	}


	public override void InitializeListViewHeader(ListViewHeaderViewModel viewModel)
	{
		base.InitializeListViewHeader(viewModel);
	}
}
