/*
 * Shows or hides the master equip category box through its canvas and destroys the GameObject of
 * each item view removed from Equips; the other overrides only call the base or do nothing.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;

public class EquipCategoryMasterBoxView : EquipCategoryMasterBoxViewBase
{
    #region Inherited

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        ViewBase.SetActiveByCanvas(gameObject, arg1);
    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void EquipsOnAdd(MasterEquipViewModel arg1)
    {
        base.EquipsOnAdd(arg1);
    }

    public override void EquipsOnRemove(MasterEquipViewModel arg1)
    {
        base.EquipsOnRemove(arg1);
    }

    public override void EquipsRemoved(ViewBase view)
    {
        base.EquipsRemoved(view);

        // Unity's overloaded null check on gameObject also skips an object that has already been
        // destroyed.
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }

    public override void MasterChanged(MasterEquipCategory arg1)
    {
    }

    public override void ChangeSortEquipExecuted(ChangeSortEquipCommand command)
    {
    }

    #endregion
}
