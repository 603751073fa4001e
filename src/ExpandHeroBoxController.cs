/*
 * Runs the popup that buys more hero slots or hero-material slots with ruby. The view model's
 * ExpandType picks the shop package type, the slot cap, the current count, the texts and the
 * request class. ReloadPageExpandHero fills the view model, or closes the popup with a max message
 * once the chosen kind is at its cap. OkExpandHero checks the ruby balance and then shows the
 * lack-of-money dialog or sends the matching request. CancelExpandHero closes the popup.
 * CallbackYes, CallbackNo and CallbackGotoShop report each outcome to the caller.
 */
using System.Linq;
using com.lanbeto.aya2.flatbuffers.common;

public class ExpandHeroBoxController : ExpandHeroBoxControllerBase
{
    public override void ReloadPageExpandHero(ExpandHeroBoxViewModel viewModel)
    {
        base.ReloadPageExpandHero(viewModel);
        // Any ExpandType other than Hero is treated as the material box, here and in
        // RunExpandHeroBox.
        OtherShopType checkType = viewModel.ExpandType == ExpandSlotType.Hero ? OtherShopType.IncreaseHeroBox : OtherShopType.IncreaseHeroMaterialBox;
        MasterOtherShopPackage master = Service<ShopService>.Instance.GetAllOtherPackage().FirstOrDefault(x => x.Type == checkType);
        if (master != null)
        {
            var userInfo = Service<UserInfoService>.Instance.UserInfo;
            var bags = userInfo.TotalHeroSlot;
            var materialBags = userInfo.TotalHeroMaterialSlot;

            // The Hero values are the defaults and are overwritten only for HeroMaterial. Because
            // of this, maxBox and bag always describe the selected kind.
            var maxBox = MasterSettingService.MaxHeroSlot;
            var bag = userInfo.TotalHeroSlot;
            var title = Localize.Get("ExpandHeroBox_1");
            var message = Localize.Get("ExpandHeroBox_4");
            if (viewModel.ExpandType == ExpandSlotType.HeroMaterial)
            {
                maxBox = MasterSettingService.MaxHeroMaterialSlot;
                bag = userInfo.TotalHeroMaterialSlot;
                title = Localize.Get("ExpandHeroBoxMaterialTitle");
                message = Localize.Get("ExpandHeroBoxMaterialMessage");
            }

            // Because && binds tighter than ||, this reads as (Hero and hero slots at cap) or (not
            // Hero and material slots at cap). For example, with Hero selected, a full material
            // box does not trigger it.
            if (viewModel.ExpandType == ExpandSlotType.Hero && bags >= MasterSettingService.MaxHeroSlot
                ||
                viewModel.ExpandType != ExpandSlotType.Hero && materialBags >= MasterSettingService.MaxHeroMaterialSlot)
            {
                // Reaching the cap closes the popup, shows the message with the selected cap, and
                // still runs CallbackYes as if the expansion had been resolved.
                Publish(new ClosePopupCommand() { ContentType = typeof(ExpandHeroBoxViewModel) });
                Publish(new OpenRetryPopupCommand() { Content = string.Format(Localize.Get("HERO_MAX_BOX_STRING"), maxBox), ButtonName = Localize.Get("Accept") });
                if (viewModel.CallbackYes != null)
                    viewModel.CallbackYes();
                return;
            }

            viewModel.Title = title;
            viewModel.Message = message;
            viewModel.MaxBox = string.Format(Localize.Get("HERO_MAX_BOX_STRING"), maxBox);
            viewModel.Current = bag.ToString();
            // The step of 5 is fixed, matching the result messages. For example, 100 material
            // slots shows "105".
            viewModel.Next = (bag + 5) + string.Empty;
            viewModel.Ruby = master.Price.ToString();
        }
    }
    public override void OkExpandHero(ExpandHeroBoxViewModel viewModel)
    {
        base.OkExpandHero(viewModel);
        OtherShopType checkType = viewModel.ExpandType == ExpandSlotType.Hero ? OtherShopType.IncreaseHeroBox : OtherShopType.IncreaseHeroMaterialBox;
        MasterOtherShopPackage master = Service<ShopService>.Instance.GetAllOtherPackage().FirstOrDefault(x => x.Type == checkType);
        if (master != null)
        {
            UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;
            UserMoney money = Service<UserMoneyService>.Instance.GetUserMoney();
            // Only Ruby is compared. A balance equal to the price is enough to buy.
            if (money.Ruby < master.Price)
            {
                // The first delegate closes this popup and then runs CallbackGotoShop. The second
                // delegate does nothing.
                Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Ruby, delegate ()
                {
                    Publish(new ClosePopupCommand() { ContentType = typeof(ExpandHeroBoxViewModel) });
                    if (viewModel.CallbackGotoShop != null)
                        viewModel.CallbackGotoShop();
                }, 
                delegate ()
                {

                });
            }
            else
            {
                RunExpandHeroBox(viewModel, master);
            }
        }
        else
        {
            // With no package for the selected kind, an error popup opens and this popup stays
            // open.
            Publish(new OpenRetryPopupCommand() { Content = Localize.Get("ExpandHero_NoConfig"), ButtonName = Localize.Get("Accept") });
        }
    }
    public override void CancelExpandHero(ExpandHeroBoxViewModel viewModel)
    {
        base.CancelExpandHero(viewModel);
        // CallbackNo runs only after the popup has closed.
        Publish(new ClosePopupCommand() { ContentType = typeof(ExpandHeroBoxViewModel), AfterClose = vm =>
        {
            if (viewModel.CallbackNo != null)
                viewModel.CallbackNo();
        } });
    }
    void RunExpandHeroBox(ExpandHeroBoxViewModel viewModel, MasterOtherShopPackage master)
    {
        // Each kind has its own request and result text. On success, both open the result popup
        // with the fixed count 5, close this popup and then run CallbackYes.
        if (viewModel.ExpandType == ExpandSlotType.Hero)
        {
            var request = new ExpandHeroBoxRequest();
            request.Request(delegate ()
            {
                Publish(new OpenRetryPopupCommand() { Content = string.Format(Localize.Get("ExpandHeroBox_Result"), 5), ButtonName = Localize.Get("Accept") });
                Publish(new ClosePopupCommand()
                {
                    ContentType = typeof(ExpandHeroBoxViewModel)
                    , AfterClose = vm =>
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
        else
        {
            var request = new ExpandHeroMaterialBoxRequest();
            request.Request(delegate ()
            {
                Publish(new OpenRetryPopupCommand() { Content = string.Format(Localize.Get("ExpandHeroMaterialBox_Result"), 5), ButtonName = Localize.Get("Accept") });
                Publish(new ClosePopupCommand()
                {
                    ContentType = typeof(ExpandHeroBoxViewModel)
                    , AfterClose = vm =>
                    {
                        if (viewModel.CallbackYes != null)
                            viewModel.CallbackYes();
                    }
                });
            },
            null);
        }
    }
}
