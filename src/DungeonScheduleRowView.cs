/*
 * Fills one schedule row from a DungeonScheduleRowInfo: the name and time range go straight into
 * text fields. The banner sprite is loaded by key and stays hidden until the load callback
 * delivers it.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class DungeonScheduleRowView : DungeonScheduleRowViewBase
{
    public Text txtTitle;
    public Text txtTime;
    public Image imgBanner;

	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);

	}

	public override void Bind()
	{
		base.Bind();

	}

    protected override void PreBind()
    {
        base.PreBind();
        // Hidden before binding, so no empty banner image shows before the sprite arrives.
        imgBanner.enabled = false;
    }

    public override void RowInfoChanged(DungeonScheduleRowInfo arg1)
    {
        base.RowInfoChanged(arg1);

        if (arg1 != null)
        {
            AssetLoaderManager.Instance.LoadSprite(arg1.Banner, (spr) =>
            {
                imgBanner.enabled = true;
                SetImage(imgBanner, spr);
            }, false);
			
            txtTitle.text = arg1.Name;
            // Start and end are joined with a tilde; for example, 10:00 and 12:00 give
            // "10:00~12:00".
            txtTime.text = string.Format("{0}~{1}", arg1.StartTime, arg1.EndTime);
        }
    }
}
