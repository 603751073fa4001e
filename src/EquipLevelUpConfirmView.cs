/*
 * Drives a confirmation panel for an equipment level-up: one base equipment view plus one view per
 * material, all built from PrefabEquip. Views are created once, cached, and on each reload rebound
 * to the current view models and shown or hidden rather than re-created. The reload handler reads
 * BaseEquip and MaterialEquips from the bound view model, and the gold label updates on its own
 * change event.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class EquipLevelUpConfirmView : EquipLevelUpConfirmViewBase
{
    public Text LbGold;
    public GameObject PrefabEquip;
    public Transform BaseHolder;
    public List<Transform> MaterialHolders;

    private ViewBase _cacheBaseView;
    /// <summary>
    /// Kept in step with MaterialHolders: the view at index i sits under holder i, so this list
    /// never grows past the holder count.
    /// </summary>
    private List<ViewBase> _cacheMaterialViews = new List<ViewBase>();

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
    }

    public override void ReloadEquipLevelUpConfirmExecuted(ReloadEquipLevelUpConfirmCommand command)
    {
        base.ReloadEquipLevelUpConfirmExecuted(command);

        if (EquipLevelUpConfirm.BaseEquip != null)
        {
            var viewModelEquip = EquipLevelUpConfirm.BaseEquip;
            // A cached base view is reused by swapping its ViewModelObject; ExecuteLoadEquip then
            // runs on the new view model.
            if (_cacheBaseView != null)
            {
                SetActive(_cacheBaseView, true);
                _cacheBaseView.ViewModelObject = viewModelEquip;
                viewModelEquip.ExecuteLoadEquip();
            }
            else
            {
                // First use only: parented under BaseHolder with local position and scale reset so
                // it fits the holder.
                _cacheBaseView = InstantiateView(PrefabEquip, viewModelEquip);
                _cacheBaseView.transform.SetParent(BaseHolder);
                _cacheBaseView.transform.localPosition = Vector3.zero;
                _cacheBaseView.transform.localScale = Vector3.one;
                viewModelEquip.ExecuteLoadEquip();
            }
        }
        else
        {
            SetActive(_cacheBaseView, false);
        }

        var numberEquips = EquipLevelUpConfirm.MaterialEquips.Count;
        for (var i = 0; i < numberEquips; i++)
        {
            var viewModelEquip = EquipLevelUpConfirm.MaterialEquips[i];
            // A cached view exists for this index, so it is rebound instead of instantiated.
            if (_cacheMaterialViews.Count > i)
            {
                var viewEsual = _cacheMaterialViews[i];
                SetActive(viewEsual, true);
                viewEsual.ViewModelObject = viewModelEquip;
                viewModelEquip.ExecuteLoadEquip();
            }
            else
            {
                // Materials beyond the number of holders get no view; with 3 holders and 5
                // materials, only three are shown.
                if (i < MaterialHolders.Count)
                {
                    var viewBase = InstantiateView(PrefabEquip, viewModelEquip);
                    viewBase.transform.SetParent(MaterialHolders[i]);
                    viewBase.transform.localPosition = Vector3.zero;
                    viewBase.transform.localScale = Vector3.one;
                    _cacheMaterialViews.Add(viewBase);
                    viewModelEquip.ExecuteLoadEquip();
                }
            }
        }
        // Hides cached views past the current material count; with 3 cached views and 1 material,
        // views 1 and 2 become inactive.
        for (int i = 0; i < _cacheMaterialViews.Count; i++)
        {
            SetActive(_cacheMaterialViews[i], i < numberEquips);
        }
    }

    public override void GoldChanged(int arg1)
    {
        SetText(LbGold, arg1, "{0}");
    }
}
