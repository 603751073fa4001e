/*
 * Shows the login event reward popup. It loads the package background, and it shows the selected
 * reward's icon and message. When there are more than seven rewards, it pages a horizontal scroll
 * seven at a time. Drags reported by ScrollEventHelper and the next and previous buttons all snap
 * to a page through ScrollToNextPos. CheckShowSlideButton then hides whichever button would leave
 * the page range. Sprites loaded through LoadImg are tracked by id and reference id, so they can
 * be unloaded when the view is hidden or the id changes.
 */
using DG.Tweening;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class LoginEventRewardView : LoginEventRewardViewBase
{
	public Image rewardImage;
	public Text rewardDes;
	public Transform cellParent;

	public GameObject btn_next;
	public GameObject btn_prev;
	public ScrollRect scroll;
	public Image ImgBackground;
	public Image ImgCharacter;

	/// <summary>
	/// Normalized scroll distance between two pages; zero when there are seven rewards or fewer.
	/// </summary>
	float stepSlide;
	int numSlide;
	int curSlideIndex = 0;
	/// <summary>
	/// Normalized scroll position of the last page snapped to, used to measure how far a drag
	/// moved.
	/// </summary>
	float lastestScrollPos;

	public Animator ctrlImageShow;
	private long _lastBackgroundId = 0;
	private long _lastBackgroundRefId = 0;
	private long _lastCharacterId = 0;
	private long _lastCharacterRefId = 0;

	Animator ctrl;

	public ScrollEventHelper ScrollHelper;

	public override void ReloadLoginEventRewardExecuted(ReloadLoginEventRewardCommand command)
	{
		// Only the background is loaded here; the character image fields are released on hide but
		// never loaded in this view.
		LoadImg(ImgBackground, LoginEventReward.RewardPackage.Background, ref _lastBackgroundId, ref _lastBackgroundRefId);
	}

	public override void RewardPackageChanged(MasterLoginReward arg1)
	{
	}

	public void OnClose()
	{
		uFrame.Kernel.uFrameKernel.Instance.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(LoginEventRewardViewModel)
		});
	}

	public override void SelectedRewardItemChanged(LoginRewardItem arg1)
	{
		if (arg1 == null)
			return;
		var rewardPackage = Service<RewardService>.Instance.GetMasterRewardPackageById(arg1.ItemId);
		if (rewardPackage != null)
		{

			AssetLoaderManager.Instance.LoadSprite(rewardPackage.Icon, (sprite) =>
			{
				SetImage(rewardImage, sprite);
			});

			rewardDes.text = arg1.Message;
		}
	}

	public override void VisibleChanged(bool arg1)
	{
		base.VisibleChanged(arg1);
		if (arg1)
		{
			ExecuteReloadLoginEventReward();

            InitButtonSlide();

			if (ctrl == null)
			{
				ctrl = GetComponent<Animator>();
			}
			// Restarts the fade animations from time 0 on every layer, so reopening the popup
			// always fades in again.
			ctrl.Play("FadeIn", -1, 0);


			ctrlImageShow.Play("FadinImage", -1, 0);
		}
		else
		{
            // Unloads the tracked sprites when hidden; resetting the ids to 0 makes the next show
            // load them again.
            ClearImg(ref _lastBackgroundId, _lastBackgroundRefId);
            ClearImg(ref _lastCharacterId, _lastCharacterRefId);
		}
	}

	public override void EventRewardsRemoved(ViewBase view)
	{
		base.EventRewardsRemoved(view);

		// Destroys the removed reward cell's GameObject along with the binding.
		UnityEngine.Object.Destroy(view.gameObject);

	}

	#region Slide button
	void ResetData()
	{
		stepSlide = 0f;
		numSlide = 0;
		curSlideIndex = 0;
		lastestScrollPos = 0f;
	}

    public void InitButtonSlide()
    {
        ResetData();
		// Runs right after ResetData while stepSlide is 0, so it tweens the scroll back to
		// position 0 before paging is set up.
		OnEndDrag();

        if (LoginEventReward.EventRewards.Count > 7)
        {
            // Page count is the ceiling of count/7, e.g. 20 rewards give 3 pages, and stepSlide is
            // 7/13 ≈ 0.54.
            numSlide = LoginEventReward.EventRewards.Count / 7 + (LoginEventReward.EventRewards.Count % 7 > 0 ? 1 : 0);
            stepSlide = 7f / ((float)LoginEventReward.EventRewards.Count - 7);

            ScrollToCurentReward();
            CheckShowSlideButton();
        }
        else
        {
            btn_next.SetActive(false);
            btn_prev.SetActive(false);
        }

        // Registered after setup, so drags end-snapped by OnEndDrag use the new page values.
        ScrollHelper.onEndDragAction = OnEndDrag;
    }

    public void NextSlideClick()
    {
        curSlideIndex += 1;
        curSlideIndex = Mathf.Clamp(curSlideIndex, 0, numSlide - 1);

        ScrollToNextPos();
        CheckShowSlideButton();
    }

    public void PrevSlideClick()
    {
        curSlideIndex -= 1;
        curSlideIndex = Mathf.Clamp(curSlideIndex, 0, numSlide - 1);

        ScrollToNextPos();
        CheckShowSlideButton();
    }

    void ScrollToCurentReward()
    {
        var curRewardInex = LoginEventReward.curentRewardIndex;

        // Opens on the page holding the current reward, e.g. index 9 gives page 1.
        curSlideIndex = curRewardInex / 7;

        ScrollToNextPos();
    }

    public void OnEndDrag()
    {
        // A drag that moved at least 40% of a page step from the last snapped position turns one
        // page in the drag direction; smaller drags snap back.
        if (Mathf.Abs(scroll.horizontalNormalizedPosition - lastestScrollPos) >= stepSlide * 0.4f)
        {
            curSlideIndex = scroll.horizontalNormalizedPosition > lastestScrollPos ? curSlideIndex + 1 : curSlideIndex - 1;
        }

        curSlideIndex = Mathf.Clamp(curSlideIndex, 0, numSlide - 1);

        ScrollToNextPos();

        CheckShowSlideButton();
    }

    void ScrollToNextPos()
    {
        // Capped at 1, because the last page's offset can pass the end, e.g. page 2 of 20 rewards
        // gives 1.08.
        lastestScrollPos = Mathf.Min(stepSlide * curSlideIndex, 1f);

        // Animates over 0.5 seconds from the current scroll position instead of jumping.
        DOTween.To((val) =>
        {
            scroll.horizontalNormalizedPosition = val;
        }, scroll.horizontalNormalizedPosition, lastestScrollPos, 0.5f);
    }

    public void CheckShowSlideButton()
    {
        // With seven rewards or fewer, InitButtonSlide has already hidden both buttons.
        if (LoginEventReward.EventRewards.Count <= 7)
            return;

        btn_next.SetActive(true);
        btn_prev.SetActive(true);

        if (LoginEventReward.EventRewards.Count > 7)
        {
            // On the first page there is nothing before it, and on the last page nothing after it,
            // so the matching button is hidden.
            if (curSlideIndex == 0)
            {
                btn_prev.SetActive(false);
            }

            if (curSlideIndex == numSlide - 1)
            {
                btn_next.SetActive(false);
            }
        }
    }
	#endregion

	#region helper

	void LoadImg(Image img, long id, ref long lastId, ref long lastRefId, bool isNativeSize = false)
	{
		if (img == null)
		{
			return;
		}

		// Skips reloading when the same id is already shown; otherwise it releases the previous
		// sprite reference first.
		if (lastId != id)
		{
			ClearImg(ref lastId, lastRefId);

			lastId = id;
			lastRefId = AssetManager.Instance.LoadSpriteWithReference(lastId, (spr) =>
			{
				// A destroyed Image compares equal to null in Unity, so late callbacks after the
				// view is gone do nothing.
				if (img == null)
				{
					return;
				}

				if (spr != null)
				{
                    SetImage(img, spr);

					if (isNativeSize)
					{
						img.SetNativeSize();
					}
					img.color = Color.white;
				}
				else
				{
					// A failed load makes the image invisible instead of showing a stale or blank
					// white sprite.
					img.color = Color.clear;
				}
			});
		}
	}

	void ClearImg(ref long id, long refId)
	{
		// An id of 0 means nothing is loaded, so nothing is unloaded.
		if (id != 0)
		{
			AssetManager.Instance.UnloadSprite(id, refId);
			id = 0;
		}
	}
	#endregion

    #region BaseOverride

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    #endregion
}
