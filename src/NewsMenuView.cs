using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Views;

/// <summary>
/// Extension point for the news menu; currently adds nothing.
/// </summary>
public partial class NewsMenuView : NewsMenuViewBase
{

}
