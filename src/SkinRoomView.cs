/*
 * Shows one hero's skin room: the animated hero, an info panel with type, level, rarity and name,
 * and a horizontal carousel of SkinParamInfo cards. The carousel holds one card per distinct stat
 * set. HeroChanged updates the info panel and creates or reuses the hero animation view. On show,
 * InitScrollData gathers the default skin plus the hero's owned and optional custom skins, drops
 * repeated stat strings, clones one card each and scrolls to the card in use. Drag callbacks and
 * ChangeSkinParam snap the carousel to card positions and wrap it by moving the end card to the
 * other end. Picking a card opens a confirm popup; yes sends the change request and refreshes
 * every card.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using TMPro;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

public class SkinRoomView : SkinRoomViewBase
{
	public GameObject GoHeroAnimPrefab;
 
    public GameObject InfoPanel;
    public GameObject SkinPanel;

    public GameObject CustomSkinPanel, SkinNamePanel;

    public Transform TransHeroHolder;
	public TextMeshProUGUI TxtLevel;
	public TextMeshProUGUI TxtRarity;
	public TextMeshProUGUI TxtName;
	public TextMeshProUGUI TxtHeroTypeName;
	public List<Sprite> HeroTypeList = new List<Sprite>(5);//list of Sprite known as type of hero
	[Tooltip("list of Sprite known as type of hero")]
	public Image ImgHeroType;

	ViewBase _heroViewBase;
	HeroAnimationView _heroAnimationView;

    public List<GameObject> HideObjects;
    bool _toggleCheatUI, _isShow;

    public ScrollRect scroll;
    public ScrollEventHelper scrollEvent;
    public GameObject cloneSkinParamObject;

    /// <summary>
    /// Cards created for the current showing; ClearParamObject destroys them and empties the list.
    /// </summary>
    List<SkinParamInfo> poolSkinParamObjects = new List<SkinParamInfo>();
    /// <summary>
    /// Normalized scroll distance between neighbouring cards, 1/(count-1); with 5 cards it is 0.25,
    /// so card 2 sits at 0.5.
    /// </summary>
    private float stepSlide;
    private float checkingPlus = 1;
    /// <summary>
    /// Index of the card the carousel snaps to; ScrollToNextPos multiplies it by stepSlide to get
    /// the target position.
    /// </summary>
    private int curSlideIndex = 0;
    /// <summary>
    /// Last snap target; OnEndDrag compares the release position with it to decide whether to move
    /// a card.
    /// </summary>
    private float lastestScrollPos;
    private Transform contentParam;
    /// <summary>
    /// Set on each drag start so OnDrag wraps at most one card per drag.
    /// </summary>
    private bool beginCheckLoop;
    /// <summary>
    /// Number of cards actually created, after duplicate stat strings are dropped.
    /// </summary>
    private int countClone;

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind ()
    {
        base.Bind ();
    }

    void CheatHideUI()
    {
    }

	public override ViewBase HeroSkinIconsCreateView (uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		return InstantiateView(viewModel);
	}

	public override void HeroSkinIconsAdded (uFrame.MVVM.Views.ViewBase view)
	{

	}

	public override void HeroSkinIconsRemoved (uFrame.MVVM.Views.ViewBase view)
	{

	}

	/// <summary>
	/// A null model hides the existing hero object instead of destroying it. Otherwise the view is
	/// created once at 2.2x scale under TransHeroHolder and reused, and the new hero's animation is
	/// loaded into it.
	/// </summary>
	public override void HeroChanged (HeroAnimationViewModel arg1)
	{
		OnUpdateUI (arg1);
		if (arg1 == null) {
			if (_heroViewBase != null) {
				ViewBase.SetActive (_heroViewBase.gameObject, false);
			}
            return;
		} 
        if (_heroViewBase == null) {
            _heroViewBase = ViewBase.InitView (this, GoHeroAnimPrefab, arg1, Vector3.zero, new Vector3(2.2f, 2.2f, 1f), TransHeroHolder);
		} else { 
            ViewBase.SetActive(_heroViewBase.gameObject.transform, true);
		}
		HeroAnimationView HeroAnimation = (HeroAnimationView)_heroViewBase;
        HeroAnimation.ExecuteOnLoadAnimation(arg1.Hero);
	}

	void OnUpdateUI(HeroAnimationViewModel heroAnimation)
	{
		// The info panel is scaled out when there is no model or no hero.
		if (heroAnimation == null || heroAnimation.Hero == null) {
            Utilities.SetActiveScale(InfoPanel, false);
		} else {
            Utilities.SetActiveScale(InfoPanel, true);
			// Type icon and a localized type name keyed by "HeroType_" plus the type.
			ViewBase.SetImage (ImgHeroType, GetSpriteTypeHero (heroAnimation.Hero.Master.Type));
			var typeTxt = Localize.Get ("HeroType_" + heroAnimation.Hero.Master.Type);
			Utilities.SetText (TxtHeroTypeName, typeTxt);
			if (heroAnimation.Hero != null) {
				Utilities.SetText (TxtLevel, heroAnimation.Hero.Level, Localize.Get ("LevelFormat"));
				Utilities.SetText (TxtRarity, heroAnimation.Hero.Rarity.ToInt (), Localize.Get ("StarParam"));
				var masterHeroStat = heroAnimation.Hero.HeroAttr;
				// Nickname in a gold, size-22 line above the name.
				Utilities.SetText (TxtName, new object[] { masterHeroStat.NickName, masterHeroStat.Name }, "<color=#cbaf60><size=22>{0}</size></color>\n{1}");
			}
		}
	}
      
    public override void AfterBind()
    {
        base.AfterBind();
        // Drag callbacks are wired once after binding; the skin name panel starts hidden.
        scrollEvent.onEndDragAction = this.OnEndDrag;
        scrollEvent.onDragAction = this.OnDrag;
        scrollEvent.onBeginDragAction = this.OnBeginDrag;
        ViewBase.SetActive(SkinNamePanel, false);
    }
        
    public override void AfterShow()
    {
        base.AfterShow();
        // Cards are rebuilt on each show and destroyed on close.
        this.InitScrollData();
    }

    public override void AfterClose()
    {
        base.AfterClose();
        this.ClearParamObject();
    }

    public void ClearParamObject()
    {
        for (int i = 0; i < poolSkinParamObjects.Count; i++)
        {
            Destroy(poolSkinParamObjects[i].gameObject);
        }
        poolSkinParamObjects.Clear();
    }

    private void InitScrollData()
    {
        // Removes cards left from an earlier showing.
        if (poolSkinParamObjects.Count > 0)
            this.ClearParamObject();

        this.contentParam = scroll.content.transform;
        curSlideIndex = 0;

        List<UserHeroSkin> listSkinUnique = new List<UserHeroSkin>();

        //default skin
        UserHeroSkin defaultSkin = new UserHeroSkin();
        // The default entry has id 0 and an empty stat list; it is the first candidate and the one
        // matched when usingSkinStatsId is 0.
        defaultSkin.Stats = new List<EquipStat>();
        defaultSkin.MasterHeroSkinId = 0;
        listSkinUnique.Add(defaultSkin);

        foreach (var _skin in SkinRoom.HeroSkinIcons)
        {
            var skin = Service<HeroService>.Instance.GetUserHeroSkin(_skin.SkinId, SkinRoom.UserHero);
            // Only skins that resolve and belong to this hero's master hero are kept.
            if (skin != null && skin.MasterHeroId == SkinRoom.UserHero.MasterHero.Id)
            {
                listSkinUnique.Add(skin);
            }
        }

        // Custom skins join the carousel only while the custom panel is shown.
        if (SkinRoom.IsShowCustomPanel)
        {
            foreach (var _skin in SkinRoom.CustomSkinIcons)
            {
                var skin = Service<HeroService>.Instance.GetUserHeroSkin(_skin.SkinId, SkinRoom.UserHero);
                if (skin != null && skin.MasterHeroId == SkinRoom.UserHero.MasterHero.Id)
                {
                    listSkinUnique.Add(skin);
                }
            }
        }

        List<string> listSkinString = new List<string>();

        countClone = 0;
        int defaultIndexToStart = 0;
        for (int i = 0; i < listSkinUnique.Count; i++)
        {
            UserHeroSkin Skin = listSkinUnique[i];
            // Skins with equal stat strings get one card, and the earliest in list order wins. If
            // the in-use skin is a later duplicate, no card is created for it and the start index
            // stays at 0 or an earlier match.
            string skinUniqueString = GetParamUnique(Skin);
            if (!listSkinString.Contains(skinUniqueString))
            {
                listSkinString.Add(skinUniqueString);
                this.CreateParamPrefabs(Skin);

                if (SkinRoom.UserHero.usingSkinStatsId == Skin.MasterHeroSkinId)
                    defaultIndexToStart = countClone;

                countClone++;
            }
        }

        curSlideIndex = defaultIndexToStart;
        // One card gets a step of 1, so no division by zero; with 4 cards the step is 1/3, and
        // index 2 maps to about 0.667.
        stepSlide = countClone == 1 ? 1 : 1f / (countClone - 1);
        ScrollToNextPos();
    }

    //Instantiate new prefab skin param
    public void CreateParamPrefabs(UserHeroSkin skin)
    {
        // Cards are cloned from the template, parented to the scroll content and reset to unit
        // scale; the template is not added to the pool.
        GameObject ObjSkinParam = GameObject.Instantiate(cloneSkinParamObject);
        ObjSkinParam.transform.SetParent(contentParam);
        ObjSkinParam.transform.localScale = Vector3.one;
        SkinParamInfo script = ObjSkinParam.GetComponent<SkinParamInfo>();
        poolSkinParamObjects.Add(script);
        script.onRequestUseParam = RequestChangeSkin;

        var userHero = SkinRoom.UserHero;
        // The hero's Magic subtype picks which attack row shows; the card is in use when its skin
        // id equals usingSkinStatsId.
        script.ShowSkinParamInfo(skin, userHero.Master.SubType == HeroSubType.Magic, userHero.usingSkinStatsId == skin.MasterHeroSkinId);
        ObjSkinParam.SetActive(true);
    }

    //Calculation when drag next or previous
    public void ChangeSkinParam(bool right)
    {
        // A single card has nothing to slide to.
        if (countClone <= 1) return;
        int i = curSlideIndex;
        curSlideIndex += right ? 1 : -1;
        var scrollPos = stepSlide * curSlideIndex;

        // Stepping past either end wraps. The index is restored, the position shifts one step back
        // and the far-end card moves to this end, so the same index shows the wrapped card. With 3
        // cards at index 0, moving left gives -0.5, so the last card becomes first.
        if (scrollPos < -0.1f)
        {
            curSlideIndex = i;
            scroll.horizontalNormalizedPosition += stepSlide;

            var lastChild = contentParam.GetChild(contentParam.childCount - 1);
            lastChild.SetAsFirstSibling();
        }
        else if (scrollPos > 1.1f)
        {
            curSlideIndex = i;
            scroll.horizontalNormalizedPosition -= stepSlide;
            var firstChild = contentParam.GetChild(0);
            firstChild.SetAsLastSibling();
        }
        this.ScrollToNextPos();
    }

    //Request use skin param
    public void RequestChangeSkin(UserHeroSkin skin)
    {
        // The request is sent only from the popup's yes callback; no handler is set for the no
        // button here.
        uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenPopupCommand()
        {
            ContentType = typeof(ConfirmPopupSystemViewModel),
            OnCreatedViewModel = vm1 =>
            {
                var data = vm1 as ConfirmPopupSystemViewModel;
                if (data != null)
                {
                    data.TextAlign = TextAlign.Mid;
                    data.Title = Localize.Get("SkinParamConfirmTitle");
                    data.Content = Localize.Get("SkinParamConfirmDes");
                    data.TextYes = Localize.Get("YES_BUTTON");
                    data.TextNo = Localize.Get("NO_BUTTON");
                    data.CallbackYes = () =>
                    {
                        var req = new HeroChangeSkinParamRequest();
                        req.HeroId = SkinRoom.UserHero.Id;
                        req.SkinStatsId = skin.MasterHeroSkinId;
                        // On success every card's button is refreshed by comparing its skin id
                        // with the hero's usingSkinStatsId; errors are only logged.
                        req.Request(() =>
                        {
                            Debug.Log("request success");
                            foreach (var item in poolSkinParamObjects)
                            {
                                item.RefreshUI(SkinRoom.UserHero.usingSkinStatsId == item.mySkin.MasterHeroSkinId);
                            }
                        },
                        error =>
                        {
                            Debug.Log(error);
                        });
                    };
                }

            },
        });
    }

    //Get unique string
    public string GetParamUnique(UserHeroSkin skin)
    {
        // Joins the master skin's fixed stats as type:value pairs in list order, with From cast to
        // int. MaxHP 120.5 then Speed 5 give "MaxHP:120Speed:5", and the same stats in another
        // order give a different key. No master record yields an empty string.
        string returnStr = string.Empty;
        if (skin.MasterHeroSkin != null)
        {
            List<MasterStat> listStat = skin.MasterHeroSkin.FixedStats;
            foreach (MasterStat _skinStat in listStat)
            {
                returnStr += _skinStat.StatType + ":" + (int)_skinStat.From;
            }
        }
        return returnStr;
    }

    //Event scroll view
    #region Event Scroll View

    public void OnEndDrag()
    {
        checkingPlus = 1;
        // A release moves one card only if the drag covered at least 40% of a step from the last
        // snap; with stepSlide 0.25 that is 0.1. Otherwise it snaps back.
        if (Mathf.Abs(scroll.horizontalNormalizedPosition - lastestScrollPos) >= stepSlide * 0.4f)
        {
            curSlideIndex += (scroll.horizontalNormalizedPosition > lastestScrollPos ? 1 : -1);
        }
        this.ScrollToNextPos();
    }

    public void OnBeginDrag()
    {
        beginCheckLoop = true;
    }

    public void OnDrag()
    {
        // Past -0.1 or 1.1 the position is pulled back one step to stay in range. The card move
        // and index shift happen once per drag, and lastestScrollPos shifts too, so OnEndDrag
        // measures from the moved layout.
        if (countClone <= 1) return;
        if (scroll.horizontalNormalizedPosition < -0.1f)
        {
            scroll.horizontalNormalizedPosition += stepSlide;
            if (beginCheckLoop)
            {
                var lastChild = contentParam.GetChild(contentParam.childCount - 1);
                lastChild.SetAsFirstSibling();
                beginCheckLoop = false;
                checkingPlus++;
                lastestScrollPos += stepSlide;
                curSlideIndex++;
            }
        }
        else if (scroll.horizontalNormalizedPosition > 1.1f)
        {
            scroll.horizontalNormalizedPosition -= stepSlide;
            if (beginCheckLoop)
            {
                var firstChild = contentParam.GetChild(0);
                firstChild.SetAsLastSibling();
                beginCheckLoop = false;
                checkingPlus++;
                lastestScrollPos -= stepSlide;
                curSlideIndex--;
            }
        }
    }

    private void ScrollToNextPos()
    {
        // The target is stored before the tween starts; the tween eases from the current position
        // to it over half a second.
        lastestScrollPos = stepSlide * curSlideIndex;
        DOTween.To(val =>
        {
            scroll.horizontalNormalizedPosition = val;
        }, scroll.horizontalNormalizedPosition, stepSlide * curSlideIndex, 0.5f);
    }
    #endregion

	public override void BeforeClose ()
	{
		base.BeforeClose ();
		// Sends the close command to the model before the view closes.
		SkinRoom.Execute(new CloseCommonModelCommand());
	}

	public override void VisibleChanged (bool arg1)
	{
		base.VisibleChanged (arg1);
        _isShow = arg1;
        // On show the info panel is cleared until HeroChanged supplies a hero; on hide the hero
        // animation view is destroyed, not just hidden.
        if (arg1) {
            OnUpdateUI (null);
            SkinRoom.Execute (new InitCommonModelCommand ());
		} else {
            DestroyHeroAnimtion(ref this._heroViewBase);           
		}
	}

	private Sprite GetSpriteTypeHero(HeroType type)
	{
		// Returns null when no sprites are set; positions 0 to 5 hold Attack, Balanced, Defence,
		// Magic, Support and Rainbow, in that order.
		if (HeroTypeList == null || HeroTypeList.Count == 0) {
			return null;
		}
		switch (type)
		{
		case HeroType.Attack:
			return HeroTypeList[0];
		case HeroType.Balanced:
			return HeroTypeList[1];
		case HeroType.Defence:
			return HeroTypeList[2];
		case HeroType.Magic:
			return HeroTypeList[3];
		case HeroType.Support:
			return HeroTypeList[4];
		case HeroType.Rainbow:
			return HeroTypeList[5];
		default:
			return null;
		}
	}		

	/// <summary>
	/// Unloads the animation before destroying the view; the cast expects a HeroAnimationView, and
	/// a null reference is left alone.
	/// </summary>
	private void DestroyHeroAnimtion(ref ViewBase viewBase)
    {
        if (viewBase != null) {
            HeroAnimationView HeroAnimation = (HeroAnimationView)viewBase;
			HeroAnimation.ExecuteOnUnloadAnimation();
			DestroyViewBase(ref viewBase);
		}            
	}

    public override void IsShowCustomPanelChanged(bool arg1) {
        base.IsShowCustomPanelChanged(arg1);

        // The custom skin panel follows the model flag, which also decides whether InitScrollData
        // adds custom skins.
        ViewBase.SetActive(CustomSkinPanel, arg1);
    }
}
