/*
 * Shows the player's equipment bag and keeps a ListViewPool of item views in step with the bound
 * view model's Equips collection, choosing the item prefab by the bag's use case. The sort buttons
 * only set BagOfEquip.SortDirection, and the pool is re-sorted in SortDirectionChanged. Filter
 * writes a rarity range into SelectCondition and runs the filter command, whose handler refreshes
 * the pool and the filter label. The "owned/slots" label is refreshed when the view becomes
 * visible, after a bag load and after the slot-expansion dialog finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;


public class BagOfEquipView : BagOfEquipViewBase
{
    public Button BtnToSortDescending;
    public Button BtnToSortAscending;
    public GameObject ScrollView;
    public ListViewPool Pool;
    public GameObject ObjComboBoxFilter;
    public TMPro.TextMeshProUGUI LbFilterName;

    // numner of equip in bag
    public Text LbTotalEquip;

    #region inherited

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        // The whole bag object is shown or hidden to match the view model's visibility.
        ViewBase.SetActive(gameObject, arg1);

        // Update total Equip
        UpdateEquipNumber();
    }

    public override void LoadEquipBagExecuted(LoadEquipBagCommand command)
    {
        base.LoadEquipBagExecuted(command);

        // Update total equip
        UpdateEquipNumber();

        // Close filter combo box
        ViewBase.SetActive(ObjComboBoxFilter, false);

        // Hide the entries the condition keeps out
        Pool.FilterRefresh();
    }

    public override void EquipsOnAdd(EquipViewModel viewModel)
    {
        base.EquipsOnAdd(viewModel);

        // Only these use cases get an item view, so for any other use case the added equip is not
        // shown in the pool.
        switch (BagOfEquip.UseCase)
        {
            // EquippedHero and Strengthen share the same item prefab.
            case BagOfEquipUseCase.EquippedHero:
            case BagOfEquipUseCase.Strengthen:
                Pool.AddModel(viewModel, model => InstantiateView("EquippedEquipInBag", model));
                break;

            case BagOfEquipUseCase.LevelUpMaterial:
                Pool.AddModel(viewModel, (model) => InstantiateView("LevelUpMaterialEquipInBag", model));
                break;
        }
    }

    public override void EquipsOnRemove(EquipViewModel arg1)
    {
        base.EquipsOnRemove(arg1);

        // The entry leaves the pool before its view model is disposed, and disposal is done here,
        // not by the pool.
        Pool.RemoveModel(arg1);
        arg1.Dispose();
    }

    /// <summary>
    /// Sort the Equip function in Bag.
    /// </summary>
    /// <param name="arg1">Direction to Sort</param>
    public override void SortDirectionChanged(SortDirection arg1)
    {
        // Sort the item in the Item
        Pool.SortData(new EquipViewModel.UserEquipComparer(arg1));

        // Display the button corresponding to the Rising and Falling state
        BtnToSortDescending.gameObject.SetActive(arg1 == SortDirection.Ascending);
        // Exactly one button is visible and it offers the opposite order: when the bag is sorted
        // ascending, only the descending button shows, and the reverse.
        BtnToSortAscending.gameObject.SetActive(arg1 == SortDirection.Descending);
    }

    public override void HideAllEquipInBagExecuted(HideAllEquipInBagCommand command)
    {
        base.HideAllEquipInBagExecuted(command);
        // The command argument becomes the description text shown while the list is hidden.
        BagOfEquip.Description = command.Argument;
        ViewBase.SetActive(ScrollView, false);
    }

    public override void ShowAllEquipInBagExecuted(ShowAllEquipInBagCommand command)
    {
        base.ShowAllEquipInBagExecuted(command);

        // Hide Description
        BagOfEquip.Description = string.Empty;
        // Clearing the description and showing the list undoes what HideAllEquipInBagExecuted set.
        ViewBase.SetActive(ScrollView, true);
    }

    public override void RunFilterConditionExecuted(RunFilterConditionCommand command)
    {
        base.RunFilterConditionExecuted(command);

        // Refresh filter
        Pool.FilterRefresh();

        // Update text Rarity
        var condition = BagOfEquip.SelectCondition;
        var minrarity = condition.MinRarity;
        // For example, Filter(3) sets min and max to 3, so the label is the "StarParam" text
        // formatted with 3, while Filter(0) sets the range One to Six, so min differs from max and
        // the label becomes "Filter_All". Any range wider than a single rarity reads as all.
        string RarityStr = string.Format(Localize.Get("StarParam"), minrarity);
        if (condition.MinRarity != condition.MaxRarity)
        {
            RarityStr = Localize.Get("Filter_All");
        }
        LbFilterName.text = RarityStr;

        // The description is cleared only when at least one equip passes the filter, so an empty
        // result keeps the current description.
        if (BagOfEquip.VisibleEquipCount > 0)
        {
            BagOfEquip.Description = string.Empty;
        }
    }

    public override void UseCaseChanged(BagOfEquipUseCase arg1)
    {
        base.UseCaseChanged(arg1);

        // The new use case is pushed into every pooled entry, and entries that are not
        // EquipViewModel are skipped.
        foreach (var viewModel in Pool.ListModels)
        {
            var model = (viewModel as EquipViewModel);
            if (model == null)
                continue;

            model.UseCase = arg1;
        }
    }

    #endregion

    #region Callback Event

    /// <summary>
    /// Button Sort Descending - Event
    /// </summary>
    public void OnToSortDescendingClick()
    {
        BagOfEquip.SortDirection = SortDirection.Descending;
    }

    /// <summary>
    /// Button Sort Ascending - Event
    /// </summary>
    public void OnToSortAscendingClick()
    {
        BagOfEquip.SortDirection = SortDirection.Ascending;
    }

    /// <summary>
    /// Open Combo Box
    /// </summary>
    public void OpenFilterComboBox()
    {
        if (ObjComboBoxFilter != null)
        {
            // Each call flips the combo box between open and closed.
            var active = ObjComboBoxFilter.activeSelf;
            ViewBase.SetActive(ObjComboBoxFilter, !active);
        }
    }

    /// <summary>
    /// Filter by rarity
    /// </summary>
    public void Filter(int rarity)
    {
        // Close Combo Box
        ViewBase.SetActive(ObjComboBoxFilter, false);

        // The condition is edited and then assigned back to the property before the filter command
        // runs.
        var condition = BagOfEquip.SelectCondition;

        // A rarity of 0 means no rarity filter and widens the range to One through Six, and any
        // other value keeps only that exact rarity.
        if (rarity == 0)
        {
            condition.MinRarity = RarityType.One.ToInt();
            condition.MaxRarity = RarityType.Six.ToInt();
        }
        else
        {
            condition.MinRarity = condition.MaxRarity = rarity;
        }

        BagOfEquip.SelectCondition = condition;
        ExecuteRunFilterCondition();
    }

    #endregion

    /// <summary>
    /// Event on add slot
    /// </summary>
    public void OnAddSlot()
    {
        // The callback refreshes the "owned/slots" label once the expand box completes, and the
        // other two arguments are passed as null.
        Service<EquipService>.Instance.ShowExpandEquipBox(() => UpdateEquipNumber(), null, null);
    }

    /// <summary>
    /// Update equip number
    /// </summary>
    private void UpdateEquipNumber()
    {
        // With 45 equips owned and 60 slots, the label reads "45/60".
        LbTotalEquip.SetText(Service<EquipService>.Instance.TotalUserEquip + "/" + Service<UserInfoService>.Instance.UserInfo.TotalEquipSlot);
    }
}
