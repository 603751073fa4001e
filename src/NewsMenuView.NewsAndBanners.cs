/*
 * Runs a news popup with two parts: a vertical list of news rows shown a page of ten at a time,
 * and a horizontal banner strip that reuses three banner objects as a carousel. VisibleChanged
 * drives both: on show it clears the cached master lists, returns to the list view, builds the
 * banners and loads the first page; on hide it detaches the drag callback and refreshes badges and
 * the status bar. ListMasterNews and ListMasterBanner filter and sort master data once per
 * showing, and the banner list is padded or rotated so that it is either empty or holds at least
 * three entries. Update advances the strip on a timer and, as the strip crosses a cell, moves the
 * banner object on the far side to the near side and fills it with the matching entry.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using uFrame.MVVM.Views;

public partial class NewsMenuView : NewsMenuViewBase {

	/// <summary>
	/// Rows per page; also the count above which the list gets the larger bottom padding.
	/// </summary>
	public const int PageSize = 10;
	/// <summary>
	/// Top padding of the content layout when banners exist, leaving room for the banner strip; 3
	/// is used when there are none.
	/// </summary>
	public const int TopPadding = 190;
	/// <summary>
	/// Bottom padding used only when there is more than one page; a single page gets 3.
	/// </summary>
	public const int BottomPadding = 85;

	public MyScrollRectHorizontal ScrollViewBanner;
	public RectTransform ContentRect;
	public GameObject ObjContent;
	public GameObject ObjDetail;
	public GameObject ObjTmp;
	public TextMeshProUGUI TmpContent;
	public RectTransform WebViewRect;
	public Transform ParentNews;
	public GameObject PrefabNews;
	public GameObject BtnNext;
	public GameObject BtnPrev;

	/// <summary>
	/// Pool of row handlers, reused by position across pages; rows past the current page's count
	/// are deactivated, not destroyed.
	/// </summary>
	private List<NewsHandler> listNews = new List<NewsHandler>();
	/// <summary>
	/// Index in ListMasterNews of the first row on the current page; it only ever moves by PageSize
	/// and is clamped at 0, so it stays a multiple of PageSize.
	/// </summary>
	private int newsFromIndex;
	/// <summary>
	/// Set by NextPage and PreviousPage, and cleared when the scroll tween in LoadNews completes or
	/// when visibility changes, so page requests are ignored while a page is still scrolling into
	/// place.
	/// </summary>
	private bool lockScrollPage;

	///*********************** Banner ***********************///
	private const int NumberBanner = 3;
	/// <summary>
	/// The three recycled banner handlers in left-to-right order; LoadNewContentToLeft and
	/// LoadNewContentToRight keep their sibling order matching this list.
	/// </summary>
	private List<BannerHandler> listBanner = new List<BannerHandler>();
	/// <summary>
	/// Seconds between automatic banner moves; OnEnable replaces it with the configured value.
	/// </summary>
	private float moveBannerInterval = 7;
	public Vector2 CellSize = new Vector2(420, 140);	//Size of Banner
	public Vector2 Space = new Vector2(10, 0);			//Banner spacing

	public Transform ParentBanner;
	public GameObject PrefabBanner;
	public int BannerY = -73;
	/// <summary>
	/// Real time of the last automatic move, skipped move or finished drag; Update measures the
	/// interval from here.
	/// </summary>
	private float lastMoveBanner;
	/// <summary>
	/// Strip cell index that Update last reconciled with the strip's actual position.
	/// </summary>
	public int lastIndex; // Banner cuối đang hiển thị

	private List<MasterNews> _listMasterNews;
	/// <summary>
	/// Cached until VisibleChanged clears it: only entries valid now, AlwaysFirst entries first,
	/// then newest UpdateDate, then highest Id.
	/// </summary>
	public List<MasterNews> ListMasterNews
	{
		get
		{
			if (_listMasterNews == null)
			{
				_listMasterNews =
				DataService<long, MasterData>.Instance.GetAll<MasterNews>()
				.Where(x => x.IsValidNow())
				.OrderByDescending(x => x.AlwaysFirst)
				.ThenByDescending(x => x.UpdateDate)
				.ThenByDescending(x => x.Id)
				.ToList();
			}
			return _listMasterNews;
		}
	}

	private List<MasterBanner> _listMasterBanner;
	/// <summary>
	/// Cached until VisibleChanged clears it, and sorted with AlwaysFirst entries first, then
	/// lowest Priority, then highest Id. The padding below keeps the strip's three cells filled:
	/// one entry A becomes [A,A,A], and two entries [A,B] become [A,B,A,B]. With three or more, the
	/// last entry moves to the front, so [A,B,C,D] becomes [D,A,B,C]; LoadBanners then shifts the
	/// strip one cell left, which places A in view with D on its left. An empty result stays empty.
	/// </summary>
	public List<MasterBanner> ListMasterBanner
	{
		get
		{
			if (_listMasterBanner == null)
			{
				_listMasterBanner =
				DataService<long, MasterData>.Instance.GetAll<MasterBanner>()
				.Where(x => x.IsValidNow())
				.OrderByDescending(x => x.AlwaysFirst)
				.ThenBy(x => x.Priority)
				.ThenByDescending(x => x.Id)
				.ToList();
				var countBanner = _listMasterBanner.Count;
				//Hien thi 3 banner
				if (countBanner >= NumberBanner)
				{
					var banner = _listMasterBanner[countBanner - 1];
					_listMasterBanner.Remove(banner);
					_listMasterBanner.Insert(0, banner);
				}
				else if (countBanner == 1)
				{
					var banner = _listMasterBanner[0];
					_listMasterBanner.Add(banner);
					_listMasterBanner.Add(banner);
				}
				else if (countBanner == NumberBanner - 1) // 2 banner
				{
					var banner1 = _listMasterBanner[0];
					var banner2 = _listMasterBanner[1];
					_listMasterBanner.Add(banner1);
					_listMasterBanner.Add(banner2);
				}
			}
			return _listMasterBanner;
		}
	}

	/// <summary>
	/// Nulling both caches makes each showing re-read master data, so validity windows are checked
	/// again.
	/// </summary>
	public override void VisibleChanged(bool arg1)
	{
		base.VisibleChanged(arg1);
        lockScrollPage = false;
        _listMasterNews = null;
        _listMasterBanner = null;;

		if (arg1)
		{
			// LoadBanners runs before LoadNews; each sets a different padding edge of the same
			// layout.
			ScrollViewBanner.OnDragFinish = OnDragFinish;
            CloseDetail();
            LoadBanners();
			newsFromIndex = 0;
            LoadNews();
        }
		else
		{
			// Detaching the callback stops drags from resetting the banner timer while the popup
			// is hidden.
			ScrollViewBanner.OnDragFinish = null;
			CloseDetail();
			if (NewsMenu.SettingPanel != null)
			{
				NewsMenu.SettingPanel.CheckBadges();
			}
			LayerManagerView.Instance.LayerManager.WidgetManager.StatusBar.ExecuteRefreshStatusBar();
		}
	}

    /// <summary>
    /// Builds the page URL from the page Id and shows a web view inside WebViewRect; a null page
    /// leaves the detail panel open with no web view.
    /// </summary>
    private void ShowHTML(MasterPage page)
	{
        if(page == null)
		{
            return;
		}
		var url = ApiSetting.GetApiViewPage(page.Id);
		LayerManagerView.Instance.ShowWebView(url, WebViewRect);
	}

	private void ShowTMPro(string content)
	{
		Utilities.SetText(TmpContent, content, "{0}");
	}

	/// <summary>
	/// Returns from the detail panel to the list and closes any open web view; it runs both on show
	/// and on hide, so no web view outlives the popup.
	/// </summary>
	public void CloseDetail()
	{
		ViewBase.SetActive(ObjContent, true);
		ViewBase.SetActive(ObjDetail, false);
		LayerManagerView.Instance.CloseWebView();
	}

	public void ClosePopup()
	{
		Publish(new ClosePopupCommand
		{
			ContentType = typeof(NewsMenuViewModel)
		});
	}

	/// <summary>
	/// HTML news opens its linked page in a web view and clears and hides the text object; any
	/// other type shows Content as text. Both cases mark the row as viewed, and a row with no News
	/// does nothing.
	/// </summary>
	public void OnClickNews(NewsHandler handler)
	{
        MasterNews masterNews = handler.News;
		if (masterNews != null)
		{
            ViewBase.SetActive(ObjContent, false);
            ViewBase.SetActive(ObjDetail, true);
            if (masterNews.MessageType == MessageTypeEnum.HTML)
            {
				var page = Service<NewsService>.Instance.GetPageById(masterNews.Page);
				ShowHTML(page);
				ShowTMPro(string.Empty);
				ViewBase.SetActive(ObjTmp, false);
            }
            else
            {
				ShowTMPro(masterNews.Content);
                ViewBase.SetActive(ObjTmp, true);
            }
            handler.SetViewed();
        }
	}

	/// <summary>
	/// Slices ListMasterNews to the current page, fills pooled rows, and scrolls back to the top.
	/// Example with 23 news: at index 10, RemoveRange(20, 3) leaves 20 items and RemoveRange(0, 10)
	/// leaves items 10 to 19; at index 20, nothing is cut from the tail and RemoveRange(0, 20)
	/// leaves 3 items.
	/// </summary>
	public void LoadNews()
	{
		var list = new List<MasterNews>();
		list.AddRange(this.ListMasterNews);
		var vLayoutGroup = ContentRect.GetComponent<VerticalLayoutGroup>();
		if (ListMasterNews.Count <= PageSize)
		{
			vLayoutGroup.padding.bottom = 3;
		}
		else
		{
			vLayoutGroup.padding.bottom = BottomPadding;
		}
		// With no news at all, index 0 fails this check, so the method returns before any row or
		// button is touched.
		if (newsFromIndex < 0 || newsFromIndex >= list.Count)
		{
			Debug.LogError("Index invalid");
			return;
		}
		if (newsFromIndex == 0)
		{
			if (newsFromIndex + PageSize < list.Count)
			{
				list.RemoveRange(newsFromIndex + PageSize, list.Count - newsFromIndex - PageSize);
			}
		}
		else
		{
			if (newsFromIndex + PageSize < list.Count)
			{
				list.RemoveRange(newsFromIndex + PageSize, list.Count - newsFromIndex - PageSize);
			}
			if (newsFromIndex < list.Count)
			{
				list.RemoveRange(0, newsFromIndex);
			}
		}
        for (var i = 0; i < list.Count; i++)
        {
			NewsHandler handler = null;
			// A row that already exists is reactivated; otherwise a new one is created from
			// PrefabNews, and its click callback is set only once, at creation.
			if (listNews.Count > i)
			{
				handler = listNews[i];
                listNews[i].gameObject.SetActive(true);
            }
			else
			{
                //Build UITableRow
                var go = Instantiate(PrefabNews);
                go.transform.SetParent(ParentNews);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                //Build UITableRow
                handler = go.GetComponent<NewsHandler>();
                handler.Callback = OnClickNews;
				listNews.Add(handler);
            }
            handler.Setup(list[i]);
		}
		//off extend
		for (var i = list.Count; i < listNews.Count; i++)
		{
			listNews[i].gameObject.SetActive(false);
		}
		CheckPageButtonStatus();
		// Snaps the content back to the top over 0.5 seconds; paging unlocks only when this tween
		// completes.
		ContentRect.DOLocalMoveY(0, 0.5f, true).OnComplete(() => lockScrollPage = false);
    }

	/// <summary>
	/// Example with 23 news at index 20: fromIndex 30 is at least 23, so the page stays and the
	/// Next button is hidden.
	/// </summary>
	public void NextPage()
	{
		if (lockScrollPage)
		{
			return;
		}
        lockScrollPage = true;
		var fromIndex = newsFromIndex + PageSize;
		if (fromIndex >= ListMasterNews.Count)
		{
			ViewBase.SetActive(BtnNext, false);
			return;
		}
		newsFromIndex = fromIndex;
		LoadNews();
	}

	/// <summary>
	/// Steps back one page, clamped at 0, so on the first page it simply reloads that page.
	/// </summary>
	public void PreviousPage()
	{
		if (lockScrollPage)
		{
			return;
		}
        lockScrollPage = true;
		var fromIndex = newsFromIndex - PageSize;
		if (fromIndex < 0)
		{
			fromIndex = 0;
		}
		newsFromIndex = fromIndex;
		LoadNews();
	}

	/// <summary>
	/// Example with 23 news at index 10: Next shows because 20 is less than 23, and Prev shows
	/// because 10 is greater than 0.
	/// </summary>
	private void CheckPageButtonStatus()
	{
		ViewBase.SetActive(BtnNext, newsFromIndex + PageSize < ListMasterNews.Count);
		ViewBase.SetActive(BtnPrev, newsFromIndex > 0);
	}

	#region Banner
	/// <summary>
	/// Restarts the banner timer, then takes the interval from the common settings when it is
	/// positive; otherwise it uses 7 seconds.
	/// </summary>
	protected override void OnEnable()
	{
		base.OnEnable();
		lastMoveBanner = Time.realtimeSinceStartup; // bat dau di chuyen banner
		if (Service<MasterSettingService>.Instance.SettingCommon.TimeUpdateBanner > 0)
		{
			moveBannerInterval = Service<MasterSettingService>.Instance.SettingCommon.TimeUpdateBanner;
		}
		else
		{
			moveBannerInterval = 7;
		}
	}

	/// <summary>
	/// Each frame, the strip's cell index is derived from its position, since the strip moves left
	/// as the index grows. With the default 430-wide step, x = -860 rounds to index 2; if lastIndex
	/// is 1, one right-side recycle runs. The loops handle several cells crossed in one frame, one
	/// recycle per cell.
	/// </summary>
	public override void Update()
	{
		base.Update();
		if (ListMasterBanner.Count > 0)
		{
			// Auto Move Banner
			if (Time.realtimeSinceStartup - lastMoveBanner > moveBannerInterval)
			{
				lastMoveBanner = Time.realtimeSinceStartup;
				NextBanner();
			}
			// Load Banner
			int currentIndex = (int)Mathf.Round(-(ParentBanner.localPosition.x / BannerSize.x));
			if (currentIndex < lastIndex)
			{
				var distance = lastIndex - currentIndex;
				while (distance > 0)
				{
					lastIndex--;
					distance--;
					LoadNewContentToLeft();
				}
			}
			else if (currentIndex > lastIndex)
			{
				var distance = currentIndex - lastIndex;
				while (distance > 0)
				{
					lastIndex++;
					distance--;
					LoadNewContentToRight();
				}
			}
		}
	}

	/// <summary>
	/// One step of the strip: cell plus spacing, 430 by 140 with the default values.
	/// </summary>
	public Vector2 BannerSize
	{
		get
		{
			return CellSize + Space;
		}
	}


	/// <summary>
	/// Wraps lastIndex - 1 into the list range, takes the rightmost handler, moves it to the front
	/// of the list and the sibling order, fills it, and places it three steps to the left. Example
	/// with 4 entries and lastIndex 0: index -1 wraps to 3.
	/// </summary>
	private void LoadNewContentToLeft()
	{
		var index = lastIndex - 1;
		while (index < 0)
		{
			index = ListMasterBanner.Count + index;
		}
		while (index >= ListMasterBanner.Count)
		{
			index -= ListMasterBanner.Count;
		}
		var masterBanner = ListMasterBanner[index];
		var tmp = listBanner[NumberBanner - 1];
		listBanner.Remove(tmp);
		listBanner.Insert(0, tmp);
		//set hierarchy
		for (var i = 0; i < NumberBanner; i++)
		{
			listBanner[i].transform.SetSiblingIndex(i);
		}
		tmp.Setup(masterBanner);
		//move handler to left
		var pos = tmp.transform.localPosition;
		pos.x -= NumberBanner * BannerSize.x;
		tmp.transform.localPosition = pos;
	}

	/// <summary>
	/// Mirrors LoadNewContentToLeft: wraps lastIndex + 1, moves the leftmost handler to the end and
	/// places it three steps to the right. Example with 4 entries and lastIndex 3: index 4 wraps to
	/// 0.
	/// </summary>
	private void LoadNewContentToRight()
	{
		var index = lastIndex + 1;
		while (index < 0)
		{
			index = ListMasterBanner.Count + index;
		}
		while (index >= ListMasterBanner.Count)
		{
			index -= ListMasterBanner.Count;
		}
		var masterBanner = ListMasterBanner[index];
		var tmp = listBanner[0];
		listBanner.Remove(tmp);
		listBanner.Add(tmp);
		//set hierarchy
		for (var i = 0; i < NumberBanner; i++)
		{
			listBanner[i].transform.SetSiblingIndex(i);
		}
		tmp.Setup(masterBanner);
		//move handler to right
		var pos = tmp.transform.localPosition;
		pos.x += NumberBanner * BannerSize.x;
		tmp.transform.localPosition = pos;
	}

	/// <summary>
	/// While the user drags, the move is skipped and the timer is reset. Otherwise the strip tweens
	/// one step left over 0.35 seconds, and Update notices the new position and recycles a handler.
	/// </summary>
	private void NextBanner()
	{
		if (ScrollViewBanner.m_Dragging == true)
		{
			lastMoveBanner = Time.realtimeSinceStartup;
			return; // Không cho active khi có sự kiện drag và move banner
		}
		lastMoveBanner = Time.realtimeSinceStartup;
		GridLayoutGroup grid = ParentBanner.GetComponent<GridLayoutGroup>();

		//Move
		var begin = ParentBanner.localPosition;
		var end = begin - new Vector3(BannerSize.x, 0, 0);
		ParentBanner.DOLocalMoveX(end.x, 0.35f, true).SetEase(Ease.OutCubic);
	}

	/// <summary>
	/// The first call creates the three handlers, sized to CellSize, at x = CellSize.x / 2 + i *
	/// BannerSize.x (210, 640 and 1070 with the defaults). Their click callback reports the click
	/// and, unless the action is Page, closes both the news and settings popups.
	/// </summary>
	private void LoadBanners()
	{
		var countBanner = ListMasterBanner.Count;
		var vLayoutGroup = ContentRect.GetComponent<VerticalLayoutGroup>();
		if (countBanner == 0)
		{
			vLayoutGroup.padding.top = 3;
		}
		else
		{
			vLayoutGroup.padding.top = TopPadding;
		}
		//create
		if (listBanner.Count == 0)
		{
			for (var i = 0; i < NumberBanner; i++)
			{
				// Build UITableRow
				GameObject go = Instantiate(PrefabBanner);
				go.transform.SetParent(ParentBanner);
				var rectTransform = go.GetComponent<RectTransform>();
				rectTransform.sizeDelta = CellSize;
				float posX = CellSize.x / 2 + BannerSize.x * i;
				go.transform.localPosition = new Vector3(posX, BannerY, 0);
				go.transform.localScale = Vector3.one;
				// Set callback and add to list
				BannerHandler script = go.GetComponent<BannerHandler>();
				script.Callback = (selectBanner) =>
				{
					Service<NewsService>.Instance.OnClickBanner(selectBanner);
					//ClosePopUp nếu action !=Page
					if (selectBanner.Banner.Action != BannerAction.Page)
					{
						Publish(new ClosePopupCommand
						{
							ContentType = typeof(NewsMenuViewModel)
						});
						Publish(new ClosePopupCommand
						{
							ContentType = typeof(SettingPanelViewModel)
						});
					}
				};
				listBanner.Add(script);
			}
		}
		// tao cho banner hien co banner de hien thi (toi da 3 banner)
		for (var i = 0; i < ListMasterBanner.Count && i < NumberBanner; i++)
		{
			BannerHandler script = null;
			if (listBanner.Count > i)
			{
				script = listBanner[i];
				listBanner[i].gameObject.SetActive(true);
			}
			else
			{
				// create nếu chưa đủ số lượng row
				// Build UITableRow
				GameObject go = Instantiate(PrefabBanner);
				go.transform.SetParent(ParentBanner);
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				// Set callback and add to list
				script = go.GetComponent<BannerHandler>();
				script.Callback = OnClickBanner;
				listBanner.Add(script);
			}
			float posX = CellSize.x / 2 + BannerSize.x * i;
			script.transform.localPosition = new Vector3(posX, BannerY, 0);
			script.Setup(ListMasterBanner[i]);
		}
		// off banner
		for (var i = ListMasterBanner.Count; i < listBanner.Count; i++)
		{
			listBanner[i].gameObject.SetActive(false);
		}

		//reset  Banner position
		RectTransform rectTrans = ParentBanner.GetComponent<RectTransform>();
		// set position cho banner
		if (countBanner >= NumberBanner)
		{
			ParentBanner.localPosition = new Vector3(-BannerSize.x, ParentBanner.localPosition.y, ParentBanner.localPosition.z);
			lastIndex = 1;
		}
		else
		{
			ParentBanner.localPosition = new Vector3(0, ParentBanner.localPosition.y, ParentBanner.localPosition.z);
			lastIndex = 1;
		}

	}

	/// <summary>
	/// A finished drag restarts the timer, so the next automatic move waits a full interval.
	/// </summary>
	private void OnDragFinish()
	{
		//auto start move banner
		lastMoveBanner = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Reports the click. For a Page action with a numeric Param1, it also marks as viewed every
	/// HTML news linked to that page, both the rows currently shown and all master news, including
	/// entries that are off the current page or not valid now.
	/// </summary>
	private void OnClickBanner(BannerHandler handler)
	{
		if (handler == null || handler.Banner == null)
		{
			return;
		}
		MasterBanner banner = handler.Banner;
		//Send data to Server
		Service<NewsService>.Instance.OnClickBanner(banner);
		if (banner.Action == BannerAction.Page)
		{
			long pageId = 0;
			if (long.TryParse(banner.Param1, out pageId))
			{
				var listNewsOfPage = listNews
				.Where(x => x.News != null && x.News.MessageType == MessageTypeEnum.HTML && x.News.Page == pageId).ToList();
				foreach (var newsHandler in listNewsOfPage)
				{
					newsHandler.SetViewed();
				}
				var listMasterNewsOfPage = DataService<long, MasterData>.Instance.GetAll<MasterNews>()
				.Where(x => x.MessageType == MessageTypeEnum.HTML && x.Page == pageId).ToList();
				foreach (var newsMaster in listMasterNewsOfPage)
				{
					NewsService.SetViewedNews(newsMaster);
				}
			}
		}
	}
	#endregion
}
