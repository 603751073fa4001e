/*
 * Puts a page's name in the title label whenever a non-null master page is set.
 */
using UnityEngine.UI;
using uFrame.MVVM.Views;

public class PageView : PageViewBase
{
	public Text LbTitle;

	public override void MasterChanged(MasterPage arg1)
	{
		if (arg1 != null)
		{
            ViewBase.SetText(LbTitle, arg1.Name, "{0}");
		}
	}
}
