/*
 * Drives the material rankup screen. The reload fills Targets with materials that have a recipe,
 * and clicking one calls OnSelectTarget, which sets Number to 1 and builds the FromMaterials rows.
 * NumberChanged then keeps each row's required count equal to its per-unit amount times Number.
 * StartRankupMaterial checks the selection, the count, the stock and the gold before it opens a
 * confirm popup, whose yes callback calls RunRankUp. When the request succeeds, ReloadTargetNumber
 * refreshes the targets and opens a result popup, and closing that popup resets the screen.
 */
using System;
using System.Data;
using System.Linq;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;
using UniRx;
using MiniJSON;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using com.lanbeto.aya2.flatbuffers.common;
public class MaterialRankupController : MaterialRankupControllerBase
{
	public override void InitializeMaterialRankup (MaterialRankupViewModel viewModel) {
		base.InitializeMaterialRankup(viewModel);

        // With no target selected, StartRankupMaterial refuses to continue and NumberChanged does
        // nothing.
        viewModel.SelectedTarget = null;
	}

    public override void ReloadMaterialRankup(MaterialRankupViewModel viewModel)
    {
        base.ReloadMaterialRankup(viewModel);
        // Existing targets are emptied first so that reloading does not duplicate entries.
        viewModel.Targets.ClearListViewModel();
        var allMaterials = Service<MaterialService>.Instance.GetAllMasterModel();

        // sort all materials
        allMaterials.Sort((m1, m2) =>
        {
            // Any Small material is ordered after the others. The rest are sorted by ascending
            // size and then by type; for example, sizes 2 and 3 give -1, so size 2 comes first,
            // and equal sizes fall back to the type difference.
            if (m1.Size == MaterialSizeType.Small)
            {
                return 1;
            }

            if (m2.Size == MaterialSizeType.Small)
            {
                return -1;
            }

            var diff1 = m1.Size.ToInt() - m2.Size.ToInt();

            if (diff1 == 0)
            {
                return m1.Type.ToInt() - m2.Type.ToInt();
            }

            return diff1;
        });

        // Only masters with at least one recipe entry become targets, and each one holds the user
        // model returned by GetOrCreateUserModel.
        foreach (var master in allMaterials.Where(x => x.Materials.Count > 0)) {
            // get user model
            var userModel = Service<MaterialService>.Instance.GetOrCreateUserModel(master.Id);

            var material = this.CreateViewModel<MaterialViewModel>();

            // initialize material
            material.Material = userModel;

            // subscribe
            material.SelectThisMaterial.Subscribe(com =>
            {
                // The command's sender is the clicked material view model, and the closure
                // captures the screen view model so that the selection updates it.
                OnSelectTarget(viewModel, com.Sender as MaterialViewModel);
            });

            // add to list
            viewModel.Targets.Add(material);
        }
    }

    public override void IncreaseNumberTarget(MaterialRankupViewModel viewModel)
    {
        base.IncreaseNumberTarget(viewModel);

        // Number is capped at 99; at 99 a further increase is ignored and the required counts are
        // left unchanged.
        if (viewModel.Number < 99)
        {
            viewModel.Number++;
            this.NumberChanged(viewModel);
        }
    }

    public override void DecreaseNumberTarget(MaterialRankupViewModel viewModel)
    {
        base.DecreaseNumberTarget(viewModel);

        // Number never goes below 0; at 0 the decrease is ignored.
        if (viewModel.Number > 0)
        {
            viewModel.Number--;
            this.NumberChanged(viewModel);
        }
    }

    public override void StartRankupMaterial(MaterialRankupViewModel viewModel)
    {
        base.StartRankupMaterial(viewModel);

        // A missing target and a zero count show the same localized message, and both stop before
        // any stock or gold check.
        if (viewModel.SelectedTarget == null)
        {
            this.Publish(new OpenRetryPopupCommand
            {
                Content = Localize.Get("MaterialRankup_UnSelect"),
            });

            return;
        }

        if (viewModel.Number <= 0)
        {
            this.Publish(new OpenRetryPopupCommand
            {
                Content = Localize.Get("MaterialRankup_UnSelect"),
            });

            return;
        }

        // check quantity materials in seleted rank
        foreach (var fromMaterial in viewModel.FromMaterials)
        {
            // The loop stops at the first row whose required count, already scaled by Number, is
            // larger than the quantity the user owns.
            if (fromMaterial.NumberRequired > fromMaterial.Material.Quantity)
            {
                this.Publish(new OpenRetryPopupCommand
                {
                    Content = Localize.Get("MaterialRankup_LackOfMaterial"),
                });

                return;
            }
        }

        // total money cost
        var gold = viewModel.SelectedTarget.Material.Master.RankupGold * viewModel.Number;
        // The cost is RankupGold times Number; for example, 100 × 3 = 300 gold. When the user has
        // less gold than that, the shop service is called instead of opening the confirm popup.
        var userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
        if (gold > userMoney.Gold) {
            Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
            return;
        }

        this.JLog("Do some animation here");

        // The confirm popup gets the gold cost and Clone() results of the ingredient rows rather
        // than the rows themselves, and choosing yes runs RunRankUp with this screen's view model.
        this.Publish(new OpenPopupCommand {
            ContentType = typeof(ConfirmMaterialRankupViewModel),
            OnCreatedViewModel = vm => {
                var confirm = vm as ConfirmMaterialRankupViewModel;
                if (confirm != null) {
                    confirm.Gold = gold;
                    confirm.Materials.Clear();
                    foreach (var model in viewModel.FromMaterials) {
                        confirm.Materials.Add(model.Clone());
                    }

                    confirm.CallbackYes = () => this.RunRankUp(viewModel);
                }
            },
        });
    }

    public override void ResetRankupMaterial(MaterialRankupViewModel viewModel)
    {
        // Returns the screen to its empty state: nothing selected or highlighted, no rows, and
        // Number 0, which StartRankupMaterial rejects until a new selection is made.
        base.ResetRankupMaterial(viewModel);
        viewModel.SelectedTarget = null;
        foreach (var target in viewModel.Targets) {
            target.IsSelect = false;
        }

        viewModel.FromMaterials.Clear();
        viewModel.Number = 0;
    }

	#region for API

    public void RunRankUp(MaterialRankupViewModel viewModel)
    {
        // SelectedTarget and Number are read when yes is chosen, not when the popup opened.
        var request = new MaterialRankUpRequest
        {
            materialId = viewModel.SelectedTarget.Material.MasterId,
            number = viewModel.Number,
        };

        // On success, ReloadTargetNumber refreshes the targets; the failure callback does nothing
        // here.
        request.Request(() =>
        {
            this.ReloadTargetNumber(viewModel);
        }, code => {
        });
    }

    #endregion

    private void ReloadTargetNumber(MaterialRankupViewModel viewModel)
    {
        // Opens the result popup with a clone of the selected target and the ranked-up Number, and
        // closing the popup runs ResetRankupMaterial.
        var completeChecker = new Action(() =>
        {
            // open popup result
            this.Publish(new OpenPopupCommand
            {
                ContentType = typeof(ResultMaterialRankupViewModel),
                OnCreatedViewModel = vm =>
                {
                    var result = vm as ResultMaterialRankupViewModel;
                    if (result != null)
                    {
                        result.Material = viewModel.SelectedTarget.Clone();
                        result.Number = viewModel.Number;
                    }
                },

                BeforeClose = m =>
                {
                    viewModel.ExecuteResetRankupMaterial();
                },
            });
        });


        // The count goes down once per target, so the result popup opens once, after the last
        // target is refreshed; with an empty Targets list it never opens.
        var targetCount = viewModel.Targets.Count;

        // reload target list materials
        foreach (var target in viewModel.Targets) {
            // get user model
            var userModel = Service<MaterialService>.Instance.GetOrCreateUserModel(target.Material.MasterId);
            // Each target gets the user model that the service now returns for its master id.
            target.Material = userModel;
            targetCount--;
            if (targetCount == 0)
            {
                completeChecker();
            }
        }
    }

    public void OnSelectTarget(MaterialRankupViewModel viewModel, MaterialViewModel model)
    {
        // Marks only the clicked target as selected and builds one row per recipe entry, taking
        // the key as the ingredient and the value as the per-unit count.
        viewModel.Number = 1;
        viewModel.SelectedTarget = model;
        foreach (var target in viewModel.Targets) {
            target.IsSelect = target == model;
        }

        viewModel.FromMaterials.Clear();
        var fromMaterial = viewModel.SelectedTarget.Material.Materials;

        foreach (var item in fromMaterial) {
            var fm = this.CreateViewModel<MaterialInRankViewModel>();
            fm.Material = item.Key;
            fm.NumberRequired = item.Value;

            viewModel.FromMaterials.Add(fm);
        }

        // With Number at 1, the recomputed counts equal the per-unit values already set.
        this.NumberChanged(viewModel);
    }

    private void NumberChanged(MaterialRankupViewModel viewModel)
    {
        // Each row's count becomes its per-unit amount times Number; for example, 4 per unit with
        // Number 3 gives 12. Rows whose key is not in the recipe keep their old value.
        if (viewModel.SelectedTarget != null) {
            var fromMaterial = viewModel.SelectedTarget.Material.Materials;
            foreach (var material in viewModel.FromMaterials) {
                if (fromMaterial.ContainsKey(material.Material)) { // for sure
                    var numbe = fromMaterial[material.Material];
                    numbe = numbe * viewModel.Number;

                    material.NumberRequired = numbe;
                }
            }
        }
    }
}
