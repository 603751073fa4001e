/*
 * Drives the material rank up screen. It switches between a single layout with one source slot and
 * a multi layout with several, according to how many materials the selected target's master lists.
 * _currentTo and _listCurrentFrom always point at the active layout's slot views. FromMaterials is
 * mirrored onto those slots by position. Target candidates get their own views under a big or
 * normal parent. The gold label shows Number times the target's rankup gold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class MaterialRankupView : MaterialRankupViewBase
{
	/// <summary>
	/// Single layout: one target slot and one source slot.
	/// </summary>
	public CanvasGroup ObjSingle;
    public MaterialInRankView SingleTo;
    public MaterialInRankView SingleFrom;

    /// <summary>
    /// Multi layout: one target slot and an array of source slots.
    /// </summary>
    public CanvasGroup ObjMulti;
    public MaterialInRankView MultiTo;
    public MaterialInRankView[] MultiFrom;

    /// <summary>
    /// Up and down buttons, shown only while a target is selected.
    /// </summary>
    public GameObject[] BtnUpDowns;

    public Text LbNumber;
    /// <summary>
    /// Second label that shows the same number as LbNumber.
    /// </summary>
    public Text LbNumberCopy;

    public TextMeshProUGUI LbGold;

    public Transform ParentNormal;
    public Transform ParentBig;

	/// <summary>
	/// Target slot of the active layout; IsSingleChanged sets it, first during AfterBind.
	/// </summary>
	private MaterialInRankView _currentTo;

	/// <summary>
	/// Views created for target candidates, keyed by their view model so that TargetsOnRemove can
	/// find the view to destroy.
	/// </summary>
	public Dictionary<MaterialViewModel, ViewBase> ViewObjects = new Dictionary<MaterialViewModel, ViewBase>();

	/// <summary>
	/// Source slots of the active layout, in order; item i of FromMaterials is shown in entry i.
	/// </summary>
	private List<MaterialInRankView> _listCurrentFrom = new List<MaterialInRankView>();

    public override void AfterBind()
    {
        base.AfterBind();

        // Starts in the single layout so _currentTo and _listCurrentFrom are set before any target
        // is selected.
        IsSingleChanged(true);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            MaterialRankup.ExecuteReloadMaterialRankup();
        }
        else
        {
            // Hiding resets the rank up state and also clears the slot icons directly.
            MaterialRankup.ExecuteResetRankupMaterial();
            ClearUIMaterials();
		}
    }

    public override void ResetRankupMaterialExecuted(ResetRankupMaterialCommand command)
    {
        base.ResetRankupMaterialExecuted(command);
        // Icons are cleared on every reset, not only when the screen is hidden.
        ClearUIMaterials();
    }

    public override void NumberChanged(int arg1)
    {
        base.NumberChanged(arg1);

        ViewBase.SetText(LbNumber, arg1, "{0}");
        ViewBase.SetText(LbNumberCopy, arg1, "{0}");

        // Gold needs a selected target; without one the label keeps its previous value. Example:
        // Number 3 with RankupGold 100 shows 300.
        if (MaterialRankup.SelectedTarget != null)
        {
            // Appending string.Empty turns the product into text.
            LbGold.text = MaterialRankup.Number * MaterialRankup.SelectedTarget.Material.Master.RankupGold + string.Empty;
        }
    }

    public override void SelectedTargetChanged(MaterialViewModel arg1)
    {
        base.SelectedTargetChanged(arg1);

        foreach (var btnUpDown in BtnUpDowns)
        {
            ViewBase.SetActive(btnUpDown, arg1 != null);
        }

        if (arg1 != null)
        {
            // Example: a master that lists one material, or none, uses the single layout; one that
            // lists three uses the multi layout.
            var isSingle = arg1.Material.Master.Materials.Count <= 1;
            // The layout switch must come first, because it reassigns _currentTo, which is read
            // next.
            IsSingleChanged(isSingle);

            // Only the active layout's target slot receives the material.
            var mVM = _currentTo.ViewModelObject as MaterialInRankViewModel;
            if (mVM != null)
            {
                mVM.Material = arg1.Material;
            }

            LbGold.text = MaterialRankup.Number * MaterialRankup.SelectedTarget.Material.Master.RankupGold + string.Empty;
        }
        else
        {
            // With no target selected, every slot in both layouts is cleared, since either layout
            // may have been in use.
            var mVM = SingleTo.ViewModelObject as MaterialInRankViewModel;
            if (mVM != null)
            {
                mVM.Material = null;
            }

            mVM = SingleFrom.ViewModelObject as MaterialInRankViewModel;
            if (mVM != null)
            {
                mVM.Material = null;
            }

            mVM = MultiTo.ViewModelObject as MaterialInRankViewModel;
            if (mVM != null)
            {
                mVM.Material = null;
            }

            foreach (var mMView in MultiFrom)
            {
                mVM = mMView.ViewModelObject as MaterialInRankViewModel;
                if (mVM != null)
                {
                    mVM.Material = null;
                }
            }

            // Gold shows 0 when no target is selected.
            LbGold.text = 0.ToString();
        }
    }

    public override void TargetsOnAdd(MaterialViewModel arg1)
    {
        base.TargetsOnAdd(arg1);
        var item = arg1;
        if (item != null)
        {
            // The view is created from the named view with the candidate as its view model.
            var view = InstantiateView("MaterialInRankSelect", arg1, null);
            var mat = item.Material.Master;

            // Rainbow-type or big-size materials go under ParentBig; all others go under
            // ParentNormal.
            if (mat.Type == HeroType.Rainbow || mat.Size == MaterialSizeType.Big)
            {
                view.transform.SetParent(ParentBig);
            }
            else
            {
                view.transform.SetParent(ParentNormal);
            }
            // SetParent keeps world scale by default, so local scale is reset to one after
            // reparenting.
            view.transform.localScale = Vector3.one;
            // Indexer assignment overwrites an existing entry for the same view model instead of
            // throwing.
            ViewObjects[arg1] = view;
        }
    }

    public override void TargetsOnRemove(MaterialViewModel arg1)
    {
        base.TargetsOnRemove(arg1);
        // View models with no recorded view are ignored.
        if (ViewObjects.ContainsKey(arg1))
        {
            var view = ViewObjects[arg1];
            if (view != null && view.gameObject != null)
            {
                Destroy(view.gameObject);
            }
        }
    }

    public override void FromMaterialsOnAdd(MaterialInRankViewModel arg1)
    {
        base.FromMaterialsOnAdd(arg1);

        // The new item is taken to be the last one and placed in the slot at Count - 1. Example:
        // with two items after the add, the second slot gets it.
        var count = MaterialRankup.FromMaterials.Count;

        // If the active layout has fewer slots than items, the extra item gets no slot.
        if (_listCurrentFrom.Count >= count)
        {
            var view = _listCurrentFrom[count - 1];
            view.ViewModelObject = arg1;
        }
    }

    public override void FromMaterialsOnRemove(MaterialInRankViewModel arg1)
    {
        base.FromMaterialsOnRemove(arg1);

        // After a removal the slot at the new Count, the last one in use, is emptied, whichever
        // item was removed. Example: going from three items to two clears slot index 2.
        var count = MaterialRankup.FromMaterials.Count;

        if (_listCurrentFrom.Count > count)
        {
            var view = _listCurrentFrom[count];
            view.ViewModelObject = null;
        }
    }

    /// <summary>
    /// Shows one layout and hides the other, then repoints _currentTo and rebuilds _listCurrentFrom
    /// from that layout's slots. Slot view models are not moved between layouts.
    /// </summary>
    public void IsSingleChanged(bool arg1)
    {
        SetActiveGroup(ObjSingle, arg1);
        SetActiveGroup(ObjMulti, !arg1);

        if (arg1)
        {
            _currentTo = SingleTo;

            // Cleared before refilling so that no slot of the previous layout is kept.
            _listCurrentFrom.Clear();
            _listCurrentFrom.Add(SingleFrom);
        }
        else
        {
            _currentTo = MultiTo;

            _listCurrentFrom.Clear();
            foreach (var mmView in MultiFrom)
            {
                _listCurrentFrom.Add(mmView);
            }
        }
    }

    /// <summary>
    /// Shows or hides the CanvasGroup by its alpha, interactivity and raycast blocking
    /// </summary>
    /// <param name = "group"> CanvasGroup object </param>
    /// <param name = "isActive"> Whether the group is shown </param>
    private void SetActiveGroup(CanvasGroup group, bool isActive)
    {
        // Alpha alone would leave a hidden group clickable, so interactivity and raycast blocking
        // are switched together with it.
        group.alpha = isActive ? 1 : 0;
        group.interactable = isActive;
        group.blocksRaycasts = isActive;
    }

    /// <summary>
    /// Releases the icon references of the materials shown on the rank up screen
    /// </summary>
    private void ClearUIMaterials()
    {
        // Each slot is null-checked because any of these inspector references may be unassigned.
        if (SingleTo != null)
        {
            SingleTo.ClearIcon();
        }

        if (SingleFrom != null)
        {
            SingleFrom.ClearIcon();
        }

        if (MultiTo != null)
        {
            MultiTo.ClearIcon();
        }

        if (MultiFrom != null)
        {
            for (int i = 0; i < MultiFrom.Length; i++)
            {
                var m = MultiFrom[i];
                if (m != null)
                {
                    m.ClearIcon();
                }
            }
        }
    }
}
