/*
 * Provides news, help pages and banners from master data, tracks which news the user has read, and
 * turns a banner click into the matching screen, popup, shop tab or external page. Read state
 * comes from the UserNews record. Marking news as read is sent through ViewNewsRequest with an
 * empty callback, and nothing in this class updates the local record after sending. Gacha and shop
 * banners pass through the maintenance check for their feature before any screen opens.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using UnityEngine;

public class NewsService : Service<NewsService>
{
    #region Sub Class

    public class NewsComparer : IComparer<MasterNews>
    {
        /// <summary>
        /// Orders by AlwaysFirst, then UpdateDate, then Id, all ascending. News with different Ids
        /// therefore never compare equal, and sorting is deterministic.
        /// </summary>
        public int Compare(MasterNews x, MasterNews y)
        {
            //最後再用最新更新時間為準
            var compareBase = x.AlwaysFirst.CompareTo(y.AlwaysFirst);
            if (compareBase == 0)
                compareBase = x.UpdateDate.CompareTo(y.UpdateDate);
            if (compareBase == 0)
                compareBase = x.Id.CompareTo(y.Id);
            return compareBase;
        }
    }
    #endregion

    #region Property
    /// <summary>
    /// Cache built by GetAllHelpPages; null means it has not been built yet.
    /// </summary>
    private List<MasterPage> _helpPages;
    #endregion normal

    #region Logic
    public List<MasterNews> GetAllValidNews()
    {
        // Compares the current time with StartDate and EndDate on every call. HasNewNews filters
        // with IsValidNow instead.
        return DataService<long, MasterData>.Instance.GetAll<MasterNews>().Where(x => TimeHelper.CheckNowIsInTime(x.StartDate, x.EndDate)).ToList();
    }

    public List<MasterNews> GetAllNews()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterNews>();
    }

    public List<MasterPage> GetAllPages()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterPage>(); ;
    }

    public List<MasterPage> GetAllHelpPages()
    {
        if (_helpPages == null)
        {
            _helpPages = new List<MasterPage>();
            var common = MasterSettingService.Instance.SettingCommon;
            if(common != null && common.HelpPages != null)
            {
                // Each configured id is resolved to a page in setting order, and ids with no page
                // are dropped. Three ids with one unknown give two pages.
                _helpPages = common.HelpPages.Select(Instance.GetPageById).Where(page => page != null).ToList();
            }
            else
            {
                // When settings are missing, _helpPages is left null, so a later call builds it
                // again once settings have loaded.
                _helpPages = null;
                return new List<MasterPage>();
            }
        }
        return _helpPages;
    }

    public MasterPage GetPageById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterPage>(id);
    }

    public UserNews GetUserNews()
    {
        return DataService<long, UserData>.Instance.GetOne<UserNews>();
    }
    #endregion

    #region Static
    /// <summary>
    /// 設置消息已讀
    /// </summary>
    public static void SetViewedNews(List<long> newsIds)
    {
        // Sends every id in one request without checking read state, unlike the single-news
        // overload.
        ViewNewsRequest request = new ViewNewsRequest();
        foreach (var id in newsIds)
            request.masterIds.Add(id);

        request.Request(() =>
        {
            //Do nothing. Network doesn't need to return us anything..
        });
    }

    public static void SetViewedNews(MasterNews news)
    {
        // When no UserNews record exists, the news counts as unread and the request is still sent.
        var data = Instance.GetUserNews();
        //已讀的就不再發,加快效能
        if (data == null || !data.IsViewed(news))
        {
            ViewNewsRequest request = new ViewNewsRequest();
            request.masterIds.Add(news.Id);
            request.Request(() =>
            {
                //Do nothing
            });
        }
    }

    public static bool GetViewedNews(MasterNews news)
    {
        var data = Instance.GetUserNews();
        // Missing user data means no news counts as viewed.
        return data != null && data.IsViewed(news);
    }

    /// <summary>
    /// 是否有沒有看過的訊息
    /// </summary>
    public static bool HasNewNews()
    {
        //只顯示有效的消息
        var masters = DataService<long, MasterData>.Instance.GetAll<MasterNews>().Where(x => x.IsValidNow()).ToList();
        var hasNewMaster = false;
        // Stops at the first valid news not yet viewed. With no valid news, the result is false.
        foreach (var maser in masters)
        {
            if (!GetViewedNews(maser))
            {
                hasNewMaster = true;
                break;
            }
        }
        return hasNewMaster;
    }

    #endregion
    #region Banner
    public class BannerComparer : IComparer<MasterBanner>
    {
        public int Compare(MasterBanner x, MasterBanner y)
        {
            //最後再用最新更新時間為準
            var compareBase = x.AlwaysFirst.CompareTo(y.AlwaysFirst);
            // Same ordering as the news comparer, except that the second key is StartDate instead
            // of UpdateDate.
            if (compareBase == 0)
                compareBase = x.StartDate.CompareTo(y.StartDate);
            if (compareBase == 0)
                compareBase = x.Id.CompareTo(y.Id);
            return compareBase;
        }
    }

    public void OnClickBanner(BannerHandler handler)
    {
        // Clicks with no handler or no banner are ignored.
        if (handler == null || handler.Banner == null)
            return;
        OnClickBanner(handler.Banner);
    }

    public void OnClickBanner(MasterBanner Banner)
    {
        if (Banner == null)
            return;
        // Action values without a case here do nothing.
        switch (Banner.Action)
        {
            case BannerAction.GachaEquip:
                OpenGachaEquip();
                break;
            case BannerAction.GachaHero:
                OpenGachaHero();
                break;
            case BannerAction.ShopRuby:
                OpenShop(ShopTabType.Ruby);
                break;
            case BannerAction.ShopGold:
                OpenShop(ShopTabType.Gold);
                break;
            case BannerAction.ShopTopaz:
                OpenShop(ShopTabType.Topaz);
                break;
            case BannerAction.ShopCRP:
                OpenShop(ShopTabType.CastleRushPoint);
                break;
            case BannerAction.ShopTicket:
                OpenShop(ShopTabType.ItemTicket);
                break;
            case BannerAction.ShopOther:
                OpenShop(ShopTabType.Other);
                break;
            case BannerAction.Page:
                OpenWebPage(Banner);
                break;
            case BannerAction.OpenScene:
                OpenScene(Banner);
                break;
            case BannerAction.OpenDialog:
                OpenDialog(Banner);
                break;
            case BannerAction.OpenWeb:
                OpenWeb(Banner);
                break;
        }
    }

    private void OpenGachaEquip()
    {
        // The screen opens only if the maintenance check for the gacha feature runs the success
        // callback; null is passed as the other callback.
        MaintenanceService.Instance.CheckMaintenanceFeature(FeatureDefine.GACHA,
           () =>
           {
               uFrameKernel.Instance.Publish(new OpenScreenCommand
               {
                   ContentType = typeof(GachaViewModel),
                   OnCreatedViewModel = vm =>
                   {
                       // Sets the static group choice from the creation callback, so it is in
                       // place for the view model being opened. The hero banner does the same with
                       // the hero group.
                       GachaViewModel.DefaultGroupSelect = GachaGroupSelect.Equip;

                   }
               });
           }, null);
    }

    private void OpenGachaHero()
    {
        MaintenanceService.Instance.CheckMaintenanceFeature(FeatureDefine.GACHA,
            () =>
            {
                uFrameKernel.Instance.Publish(new OpenScreenCommand
                {
                    ContentType = typeof(GachaViewModel),
                    OnCreatedViewModel = vm =>
                    {
                        GachaViewModel.DefaultGroupSelect = GachaGroupSelect.Hero;

                    }
                });
            }, null);
    }

    private void OpenShop(ShopTabType type)
    {
        MaintenanceService.Instance.CheckMaintenanceFeature(FeatureDefine.SHOP,
            () =>
            {
                // If a shop view already exists, its tab is switched immediately. The open command
                // also switches the tab after showing, which covers a shop opened fresh.
                if (ShopMenuView.Instance != null)
                {
                    ShopMenuView.Instance.ExecuteChangeShopTab(type);
                }
                uFrameKernel.Instance.Publish(new OpenScreenCommand
                {
                    ContentType = typeof(ShopMenuViewModel),
                    AfterShow = viewmodel =>
                    {
                        (viewmodel as ShopMenuViewModel).ExecuteChangeShopTab(type);
                    }
                });
            }, null);
    }

    private void OpenWebPage(MasterBanner banner)
    {
        long pageId = 0;
        // Param1 must hold a numeric page id; text that does not parse leaves the click without
        // effect.
        if (long.TryParse(banner.Param1, out pageId))
        {
            OpenWebPage(pageId);
        }
    }

    public void OpenWebPage(long pageId)
    {
        var page = Service<NewsService>.Instance.GetPageById(pageId);
        OpenWebPage(page);
    }

    public void OpenWebPage(MasterPage page)
    {
        // A page id with no master page arrives here as null, and no popup opens.
        if (page != null)
        {
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(WebViewPopupViewModel),
                AfterShow = vm =>
                {
                    var viewmodel = vm as WebViewPopupViewModel;
                    if (viewmodel != null)
                    {
                        viewmodel.Page = page;
                    }

                }
            });
        }
    }

    public void OpenScene(MasterBanner banner)
    {
        // Scene, dialog and web banners all require Param1. An empty one is logged and the click
        // is ignored.
        if (string.IsNullOrEmpty(banner.Param1))
        {
            Debug.Log("Not config param");
            return;
        }

        MonsterSingleton.OpenScreen(banner.Param1);
    }

    public void OpenDialog(MasterBanner banner)
    {
        if (string.IsNullOrEmpty(banner.Param1))
        {
            Debug.Log("Not config param");
            return;
        }

        MonsterSingleton.OpenDialog(banner.Param1);
    }

    public void OpenWeb(MasterBanner banner)
    {
        if (string.IsNullOrEmpty(banner.Param1))
        {
            Debug.Log("Not config param");
            return;
        }
        // Param1 passes through WebViewElement.FormatURL before Application.OpenURL receives it.
        var url = WebViewElement.FormatURL(banner.Param1);
        Application.OpenURL(url); 
    }
    #endregion
}
