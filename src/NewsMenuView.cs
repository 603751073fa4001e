using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Views;

/// <summary>
/// The news menu view; its news pages, details and banners are in NewsMenuView.NewsAndBanners.cs.
/// </summary>
public partial class NewsMenuView : NewsMenuViewBase
{

}
