/*
 * Mirrors the hero's Equips collection into a ListViewPool, building each entry from the
 * "EquipInList" prefab. It re-sorts the pool when the sort command runs and re-applies the filter
 * when the filter command runs. The pool is emptied after binding and again when the box is
 * cleared.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;


public class EquipCategoryUserBoxView : EquipCategoryUserBoxViewBase
{
    public ListViewPool Pool;

    #region Inherited

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        gameObject.SetActive(arg1);
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // Emptying the pool after binding drops any entries left from an earlier binding.
        Pool.Reset();
    }

    public override void MasterChanged(MasterEquipCategory arg1)
    {
    }

    /// <summary>
    /// When Equipment is put into the adaptation box
    /// </summary>
    /// <param name="arg1"></param>
    public override void EquipsOnAdd(EquipInHeroViewModel arg1)
    {
        base.EquipsOnAdd(arg1);

        Pool.AddModel(arg1, (model => InstantiateView("EquipInList", model)));
    }

    /// <summary>
    /// When Equipment is removed into the adaptation box
    /// </summary>
    /// <param name="arg1"></param>
    public override void EquipsOnRemove(EquipInHeroViewModel arg1)
    {
        base.EquipsOnRemove(arg1);

        Pool.RemoveModel(arg1);
        // The view model is disposed only after it has left the pool.
        arg1.Dispose();
    }

    public override void ChangeSortUserEquipExecuted(ChangeSortUserEquipCommand command)
    {
        // The sort direction comes straight from the command argument.
        Pool.SortData(new EquipViewModel.UserEquipComparer(command.Argument));
    }

    public override void ChangeFilterUserEquipExecuted(ChangeFilterUserEquipCommand command)
    {
        base.ChangeFilterUserEquipExecuted(command);

        // Refresh filter
        Pool.FilterRefresh();
    }

    public override void ClearUserEquipBoxExecuted(ClearUserEquipBoxCommand command)
    {
        base.ClearUserEquipBoxExecuted(command);

        // Clearing the box empties the pool of all its entries.
        Pool.Reset();
    }

    #endregion
}
