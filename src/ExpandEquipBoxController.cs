/*
 * Runs the popup that buys more equipment slots with ruby, using the first shop package of type
 * IncreaseEquipBox for its price. ReloadPageExpandEquip fills the view model from that package and
 * the user's current slot count, or closes the popup with a max-slots message once the cap is
 * reached. OkExpandEquip checks the ruby balance and then either shows the lack-of-money dialog or
 * sends the expand request. CancelExpandEquip closes the popup. The view model's CallbackYes,
 * CallbackNo and CallbackGotoShop report each outcome back to whoever opened the popup.
 */
using System.Linq;
using com.lanbeto.aya2.flatbuffers.common;

public class ExpandEquipBoxController : ExpandEquipBoxControllerBase
{
    public override void ReloadPageExpandEquip(ExpandEquipBoxViewModel viewModel)
    {
        base.ReloadPageExpandEquip(viewModel);
        // Only the first package of this type is used. If none is configured, the view model is
        // left as the base reload set it.
        MasterOtherShopPackage master = Service<ShopService>.Instance.GetAllOtherPackage().FirstOrDefault(x => x.Type == OtherShopType.IncreaseEquipBox);
        if (master != null)
        {
            var userInfo = Service<UserInfoService>.Instance.UserInfo;
            var maxBox = userInfo.TotalEquipSlot;
            // At or above the cap, the popup closes and CallbackYes still runs, so the caller goes
            // on as if the expansion had been handled.
            if (maxBox >= MasterSettingService.MaxEquipSlot)
            {
                Publish(new ClosePopupCommand() { ContentType = typeof(ExpandEquipBoxViewModel) });
                Publish(new OpenRetryPopupCommand() { Content = string.Format(Localize.Get("EQUIP_MAX_BOX_STRING"), MasterSettingService.MaxEquipSlot), ButtonName = Localize.Get("Accept") });
                if (viewModel.CallbackYes != null)
                    viewModel.CallbackYes();
                return;
            }

            viewModel.MaxBox = string.Format(Localize.Get("EQUIP_MAX_BOX_STRING"), MasterSettingService.MaxEquipSlot);
            viewModel.Current = userInfo.TotalEquipSlot.ToString();
            // The step of 5 is fixed here and in the result message, not read from the package.
            // For example, 40 slots shows Next as "45".
            viewModel.Next = (userInfo.TotalEquipSlot + 5) + string.Empty;
            viewModel.Ruby = master.Price.ToString();
        }
    }
    public override void OkExpandEquip(ExpandEquipBoxViewModel viewModel)
    {
        base.OkExpandEquip(viewModel);
        MasterOtherShopPackage master = Service<ShopService>.Instance.GetAllOtherPackage().FirstOrDefault(x => x.Type == OtherShopType.IncreaseEquipBox);
        if (master != null)
        {
            UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;
            UserMoney money = Service<UserMoneyService>.Instance.GetUserMoney();
            // Only Ruby, not BoughtRuby, is compared. A balance equal to the price is enough to
            // buy.
            if (money.Ruby < master.Price)
            {
                // The first delegate closes this popup and then hands off to the shop through
                // CallbackGotoShop. The second delegate does nothing.
                Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Ruby, delegate ()
                {
                    Publish(new ClosePopupCommand() { ContentType = typeof(ExpandEquipBoxViewModel) });
                    if (viewModel.CallbackGotoShop != null)
                        viewModel.CallbackGotoShop();
                },
                delegate ()
                {

                });
            }
            else
            {
                RunExpandEquipBox(viewModel, master);
            }
        }
        else
        {
            // With no package configured, an error popup opens while this popup stays open.
            Publish(new OpenRetryPopupCommand() { Content = Localize.Get("ExpandEquip_NoConfig"), ButtonName = Localize.Get("Accept") });
        }
    }
    public override void CancelExpandEquip(ExpandEquipBoxViewModel viewModel)
    {
        base.CancelExpandEquip(viewModel);
        // CallbackNo runs in AfterClose, so the caller reacts only after the popup is gone.
        Publish(new ClosePopupCommand() { ContentType = typeof(ExpandEquipBoxViewModel), AfterClose = vm =>
        {
            if (viewModel.CallbackNo != null)
                viewModel.CallbackNo();
        } });
    }
    void RunExpandEquipBox(ExpandEquipBoxViewModel viewModel, MasterOtherShopPackage master)
    {
        var request = new ExpandEquipBoxRequest();
        // On success, the result popup opens with the fixed count 5, then this popup closes, and
        // CallbackYes runs after the close. The failure delegate does nothing, so on an error this
        // popup stays open.
        request.Request(delegate ()
        {
            Publish(new OpenRetryPopupCommand() { Content = string.Format(Localize.Get("ExpandEquipBox_Result"), 5), ButtonName = Localize.Get("Accept") });
            Publish(new ClosePopupCommand()
            {
                ContentType = typeof(ExpandEquipBoxViewModel),
                AfterClose = vm =>
                {
                    if (viewModel.CallbackYes != null)
                        viewModel.CallbackYes();
                }
            });
        },
        delegate (StatusCode code)
        {

        });
    }
}
