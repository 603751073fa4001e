using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;

public class ArenaRewardItemView : ArenaRewardItemViewBase
{
    public Text txtReward;                  // Reward
    public Text txtRequestPoint;            // Request point
    public Image imgGradeIcon;              // Grade icon

    #region Initialize binding

    /// <summary>
    /// Don't change ViewModel any more.
    /// </summary>
    /// <param name="model"></param>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    /// <summary>
    /// Binding for View
    /// </summary>
    public override void Bind()
    {
        base.Bind();
    }

    #endregion

    #region Process ViewModel event and Elaboration

    /// <summary>
    /// Grade icon changed
    /// </summary>
    /// <param name="arg1">Icon Id</param>
    public override void GradeIconChanged(long arg1)
    {
        // Icon id 0 or any other value is passed straight to the loader; the image changes only
        // when the callback fires.
        AssetLoaderManager.Instance.LoadSprite(arg1, (spr) => {
            SetImage(imgGradeIcon, spr);
        });
    }

    /// <summary>
    /// Request point was changed
    /// </summary>
    /// <param name="arg1">Point</param>
    public override void PointRequestChanged(int arg1)
    {
        // The point is shown through the localized "Arena_Grade_Point_Request" string.
        SetText(txtRequestPoint, arg1, Localize.Get("Arena_Grade_Point_Request"));
    }

    /// <summary>
    /// Ruby changed
    /// </summary>
    /// <param name="arg1">Ruby</param>
    public override void RubyChanged(int arg1)
    {
    }

    /// <summary>
    /// Topaz changed
    /// </summary>
    /// <param name="arg1">Topaz</param>
    public override void TopazChanged(int arg1)
    {
    }
    
    /// <summary>
    /// Reward changed
    /// </summary>
    /// <param name="arg1">Reward</param>
    public override void RewardChanged(string arg1)
    {
        // The base runs first whatever the value is; the null check then leaves the previous
        // reward text in place.
        base.RewardChanged(arg1);

        if (arg1 == null)
            return;

        SetText(txtReward, arg1);
    }

    #endregion
}
