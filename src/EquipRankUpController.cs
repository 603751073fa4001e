/*
 * Runs equipment rank-up. A base equip must be set, its RequireGold must not exceed current gold,
 * and then a rank-up request is sent; on success a result popup opens and the rank-up popup
 * closes. The view model's optional CallbackNo reports a gold shortage or a failed request, and
 * CallbackYes reports success.
 */
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

public class EquipRankUpController : EquipRankUpControllerBase
{
    public override void StartRankUpEquip(EquipRankUpViewModel viewModel)
    {
        base.StartRankUpEquip(viewModel);
        if (viewModel.BaseEquip == null || viewModel.BaseEquip.UserEquip == null)
        {
            Publish(new OpenAlertPopupCommand { Content = Localize.Get("EQUIP_RANKUP_NO_BASE") });
            return;
        }

        CheckRankUp(viewModel);
    }

    private void CheckRankUp(EquipRankUpViewModel viewModel)
    {
        UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
        // Gold equal to RequireGold passes, and only a strictly larger cost is refused.
        if (viewModel.RequireGold > userMoney.Gold)
        {
            Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
            if(viewModel.CallbackNo != null)
            {
                viewModel.CallbackNo();
            }
            return;
        }

        RunRankUp(viewModel);
    }

    private void RunRankUp(EquipRankUpViewModel viewModel)
    {
        UserEquip userEquip = viewModel.BaseEquip.UserEquip;

        new EquipRankUpRequest()
        {
            equipId = userEquip.Id
        }.Request(()=> {
            CallbackRankUpSuccess(viewModel);
        },(code) => {
            if (viewModel.CallbackNo != null)
            {
                viewModel.CallbackNo();
            } 
        });
        
    }

    private void CallbackRankUpSuccess(EquipRankUpViewModel viewModel) {
        // The UserEquip is captured before BaseEquip is cleared, because the popup's AfterShow
        // callback runs later and can no longer read it from the page.
        EquipViewModel resultViewModel = this.CreateViewModel<EquipViewModel>();
        resultViewModel.UserEquip = viewModel.BaseEquip.UserEquip;
        viewModel.BaseEquip = null;
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(Z510ViewModel),
            AfterShow = (vm) =>
            {
                // A separate view model is created and loaded for the popup's item list, and the
                // list is cleared first so only this equip appears.
                EquipViewModel newClone = this.CreateViewModel<EquipViewModel>();
                newClone.UserEquip = resultViewModel.UserEquip;
                newClone.ExecuteLoadEquip();
                var model = vm as Z510ViewModel;
                if (model != null)
                {
                    model.Header = newClone.UserEquip.Master.Name;
                    model.Footer = Localize.Get("TAP_SCREEN_TO_CLOSE");
                    model.Message = string.Empty;
                    model.ItemViewName = "Z510Equip";
                    Utilities.ClearListViewModel(model.Items);
                    model.Items.Add(newClone);
                }
            }
        });

        // CallbackYes runs once the result popup has been requested, and then the rank-up popup is
        // closed by its content type.
        if (viewModel.CallbackYes != null)
        {
            viewModel.CallbackYes();
        }
        ClosePopup();
    }


    private void ClosePopup()
    {
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(EquipRankUpViewModel)
        });
    }
}
