using System;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;


using UnityEngine.UI;
using TMPro;

public class GachaResultView : GachaResultViewBase {
    public GameObject PanelConfirm;
    public GameObject PanelResult;
    public GameObject PanelEffect;
    public GameObject BtnReDo;
    public GameObject PanelRubyInfo;

    public Image ImgRuby;
    public Image ImgHonor;

    public Text LbMessage1;
    public Text LbMessage2;

    public TextMeshProUGUI LbReDo10;
    public TextMeshProUGUI RubyInfo;

    public GameObject PrefabGachaHeroAnimation;

    public Transform TranPanelTop;
    public Transform TranPanelMiddle;

    IDisposable _onInviBackButton;
    private bool checkClickOnSkip = false;
    private bool checkClickOnReDo = false;
    private bool checkClickOnYes = false;
    private bool checkClickOnNo = false;
    private string payType = string.Empty;
    string textChar = string.Empty;

    public static float lastGachaTime = 0;

    void ClearAllImageInView ()
    {
        long Gacha_AnimID = getImageBackGroundIDbyKey ("Gacha_Anim");
        clearImageByID (Gacha_AnimID);
    }

    long getImageBackGroundIDbyKey (string key)
    {
        return Service<MasterSettingService>.Instance.SettingScreen.GetBackground (key);
    }

    void clearImageByID (long id)
    {
        AssetManager.Instance.UnloadSprite (id);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        ClearAllImageInView();    
    }

    public override void AfterBind()
    {
        base.AfterBind();
        GachaResult.GachaAnimation.ShowGachaNewDone.Subscribe((command) =>
        {
            if (GachaResult.GachaAnimation.GachaHero.IsMulti)
            {
                GachaResult.State = GachaResultStep.Result;
            }
        });
        GachaResult.GachaAnimation.LoadMultiHeroDone.Subscribe((command) =>
        {
            if (GachaResult.GachaAnimation.GachaHero.IsMulti)
            {               
                GachaResult.State = GachaResultStep.Effect;                
            }
        });
        GachaResult.GachaAnimation.LoadMultiEquipDone.Subscribe((command) =>
        {
            if (GachaResult.GachaAnimation.GachaHero.IsMulti)
            {
                GachaResult.State = GachaResultStep.Effect;
            }
        });
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
        GachaResult.GachaAnimation.Visible = arg1;
        if (!arg1)
        {
            UnLoadHeroAnimations();
        }
    }

    void CreateViews()
    {
        UserGacha gacha = GachaResult.Pack.UserGacha;
        bool IsMultiGacha = (gacha.TotalNumber > 1);
        GachaResult.GachaAnimation.GachaType = gacha.Master.GachaType;
        // Create gacha animation
        if (IsMultiGacha)
        {
            switch (GachaResult.GachaAnimation.GachaType)
            {
                case GachaResultType.Hero:
                    GachaResult.GachaAnimation.ExecuteCreateMultiHero();
                    break;
                case GachaResultType.Equip:
                    GachaResult.GachaAnimation.ExecuteCreateMultiEquip();
                    break;
            }
        }
        else
        {
            switch (GachaResult.GachaAnimation.GachaType)
            {
                case GachaResultType.Hero:
                    GachaResult.GachaAnimation.ExecuteCreateHero();
                    break;
                case GachaResultType.Equip:
                    GachaResult.GachaAnimation.ExecuteCreateEquip();
                    break;
            }
        }
    }

    public override void StateChanged(GachaResultStep arg1)
    {
        base.StateChanged(arg1);

        if (arg1 == GachaResultStep.Init)
        {
            return;
        }
        if (GachaResult.Pack == null || GachaResult.Pack.UserGacha == null || GachaResult.Pack.UserGacha.Master == null)
        {
            return;
        }
        UserGacha gacha = GachaResult.Pack.UserGacha;

        // Reset Panel RubyInfo position
        if (TranPanelTop != null)
        {
            Utilities.SetPosition(PanelRubyInfo, TranPanelTop.localPosition);
        }

        UserMoney userRuby = Service<UserMoneyService>.Instance.GetUserMoney();
        if (userRuby != null)
        {
            if (arg1 == GachaResultStep.Confirm || arg1 == GachaResultStep.Result)
            {
                if (gacha.Master.PayType == CurrencyType.Ruby && gacha.Master.IsUseBoughtRuby)
                {
                    SetActive(PanelRubyInfo, true);
                    Utilities.SetText(RubyInfo, new object[] { userRuby.Ruby, userRuby.BoughtRuby, userRuby.FreeRuby }, Localize.Get("GachaPanelRubyInfo"));

                    // Result state for single gacha with ruby
                    if (!gacha.Master.IsBatch && arg1 == GachaResultStep.Result)
                    {
                        if (TranPanelMiddle != null)
                        {
                            Utilities.SetPosition(PanelRubyInfo, TranPanelMiddle.localPosition);
                        }
                    }
                }
                else
                {
                    SetActive(PanelRubyInfo, false);
                }
            }
            else
            {
                SetActive(PanelRubyInfo, false);
            }
        }
        else
        {
            SetActive(PanelRubyInfo, false);
        }

        SetActive(PanelConfirm, arg1 == GachaResultStep.Confirm);
        SetActive(PanelEffect, arg1 == GachaResultStep.Effect);
        SetActive(PanelResult, arg1 == GachaResultStep.Result);

        if (arg1 == GachaResultStep.Confirm)
        {
            checkClickOnSkip = false;
            checkClickOnNo = false;
            checkClickOnReDo = false;
            checkClickOnYes = false;
            GachaResult.GachaAnimation.SkipEffect = false;
            GachaResult.GachaAnimation.Visible = true;
            GachaResult.GachaAnimation.GachaHero.ShowAnim = false;
            GachaResult.GachaAnimation.GachaHero.IsMulti = false;
            GachaResult.GachaAnimation.GachaHero.Visible = true;
            if (GachaResult.GachaAnimation.GachaNewEquip != null)
            {
                GachaResult.GachaAnimation.GachaNewEquip.Visible = false;
            }
            if (GachaResult.GachaAnimation.GachaNewMultiEquip != null)
            {
                GachaResult.GachaAnimation.GachaNewMultiEquip.Visible = false;
            }
            if (GachaResult.GachaAnimation.GachaNewHero != null)
            {
                GachaResult.GachaAnimation.GachaNewHero.Visible = false;
                GachaResult.GachaAnimation.GachaNewHero.SkipEffect = false;
            }
            if (GachaResult.GachaAnimation.GachaNewMultiHero != null)
            {
                GachaResult.GachaAnimation.GachaNewMultiHero.Visible = false;
                GachaResult.GachaAnimation.GachaNewMultiHero.LoadingHeroNum = 0;
            }
            if (_onInviBackButton == null)
            {
                _onInviBackButton = GachaResult.GachaAnimation.GachaHero.InviBackButton.Subscribe((command) =>
                {
                    GachaResult.GachaAnimation.ReDoGacha = false;
                    SetActive(PanelConfirm, false);
                    SetActive(PanelRubyInfo, false);
                });
            }
            AudioManager.Instance.PlaySystemVoice("Gacha");
            TutorialTriggers.Set(TutorialTrigger.ShowGachaConfirm);
        }
        if (arg1 == GachaResultStep.Result)
        {
            TutorialTriggers.Set(TutorialTrigger.ShowGachaResult);
        }

        if (arg1 == GachaResultStep.Effect)
        {
            GoogleAnalyticHelper.Instance.LogScreen("Gacha_Result");
        }
    }
    public override void PackChanged(GachaPackViewModel arg1)
    {

        if (arg1 != null)
        {
            CreateViews();
            GachaResult.State = GachaResultStep.Confirm;
            UpdateRedoInfomation();
            UpdateInformation();    // update language
        }
    }


    public override void GachaAnimationChanged(GachaAnimationViewModel arg1)
    {
        if (arg1 == null)
        {
            return;
        }
        var obj = InstantiateView(PrefabGachaHeroAnimation, arg1);
        Transform transform = obj.transform;
        transform.SetParent(this.gameObject.transform);
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        transform.SetAsFirstSibling();
        transform.gameObject.SetActive(true);
    }
    public override void ShowGachaResultExecuted(ShowGachaResultCommand command)
    {
        UserGacha gacha = GachaResult.Pack.UserGacha;
        int TotalNumber = gacha.TotalNumber;
        if (TotalNumber > 1)
        {
            GachaResult.GachaAnimation.ExecuteLoadMultiAnimation();
        }
        else
        {
            GachaResult.GachaAnimation.ExecuteShowGachaNew();
        }
    }

    void CallbackBuySuccess(List<long> listResults)
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        UserGacha gacha = GachaResult.Pack.UserGacha;
        MasterGacha masterGacha = GachaResult.Pack.UserGacha.Master;
        GachaHeroAnimViewModel GachaHero = GachaResult.GachaAnimation.GachaHero;
        int numberGacha = gacha.TotalNumber;
        GachaResult.ListResults = listResults;

        GachaHero.IsMulti = (numberGacha > 1);

        Action CallBackAction = () =>
        {
            SetActive(PanelConfirm, false);
            SetActive(PanelRubyInfo, false);
            GachaResult.GachaAnimation.GachaHero.ShowAnim = true;
            if (masterGacha.GachaType == GachaResultType.Hero)
            {
                GachaResult.GachaAnimation.GachaHero.TextChar = string.Format(Localize.Get("Gacha_Hero_Animation_Title_Show"));
            }
            else if (masterGacha.GachaType == GachaResultType.Equip)
            {
                GachaResult.GachaAnimation.GachaHero.TextChar = string.Format(Localize.Get("Gacha_Equip_Animation_Title_Show"));
            }
            // 5s animation
            bool Is5StarHeroOrSpecial = false;
            GachaResult.ResultHeroes.Clear();
            if (masterGacha.GachaType == GachaResultType.Hero)
            {
                for (int i = 0; i < numberGacha; i++)
                {

                    // Check to set text;
                    long id = listResults[i];
                    UserHero hero = Service<HeroService>.Instance.GetUserHeroById(id);
                    if (hero != null)
                    {
                        GachaResult.ResultHeroes.Add(hero);
                        MasterHero beGotHero = hero.MasterHero;
                        Is5StarHeroOrSpecial = beGotHero.IsSpecial;
                        if (beGotHero.IsSpecial)
                        {
                            Is5StarHeroOrSpecial = true;
                            break;
                        }
                    }
                }
            }
            GachaHero.IsSpecial = Is5StarHeroOrSpecial;
            UpdateRedoInfomation();
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        };

        GachaResult.ExecuteStartGacha();        // Send command to start gacha animation
        CallBackAction();

    }

    private void UpdateRedoInfomation()
    {
        UserGacha gacha = GachaResult.Pack.UserGacha;
        MasterGacha gachaMaster = gacha.Master;
        GachaRunInfo gachaInfo = gacha.GetRunInfo();
        SetActive(BtnReDo, gacha.IsValid);

        if (GachaResult.GachaParent != null && GachaResult.GachaParent.CurrentGroup.Limited)
        {
            UserGachaGroup UserGachaGroup = Service<GachaService>.Instance.GetUserGachaGroup(GachaResult.GachaParent.CurrentGroup.Id);
            SetActive(BtnReDo, UserGachaGroup.LimitedNumber < gacha.LimitedGachaCount);
        }
        SetActive(ImgRuby, gacha.Master.PayType == CurrencyType.Ruby);
        SetActive(ImgHonor, gacha.Master.PayType == CurrencyType.Honor);
        SetText(LbMessage1, gacha.TotalNumber + " " + gacha.Master.GachaType, "{0}");
        SetText(LbMessage2, gachaInfo.TotalPrice + " " + gacha.Master.PayType, "{0}");

        Utilities.SetText(LbReDo10, string.Format(Localize.Get("GachaRedoFormat"), gachaInfo.TotalPrice), "{0}");

        if (gacha.Master.PayType == CurrencyType.Ruby)
        {
            payType = string.Format(Localize.Get("Ruby_Text"));
        }
        else if (gacha.Master.PayType == CurrencyType.Honor)
        {
            payType = string.Format(Localize.Get("Honor_Text"));
        }

        if (gachaMaster.GachaType == GachaResultType.Hero)
        {
            textChar = string.Format(Localize.Get("Gacha_Hero_Animation_Title_Start"), gacha.TotalNumber, payType, gachaInfo.TotalPrice);
        }
        else if (gachaMaster.GachaType == GachaResultType.Equip)
        {
            textChar = string.Format(Localize.Get("Gacha_Equip_Animation_Title_Start"), gacha.TotalNumber, payType, gachaInfo.TotalPrice);
        }
    }

    private void UpdateInformation()
    {
        UpdateText();

        UserMoney userRuby = Service<UserMoneyService>.Instance.GetUserMoney();
        if (userRuby != null)
        {
            Utilities.SetText(RubyInfo, new object[] { userRuby.Ruby, userRuby.BoughtRuby, userRuby.FreeRuby }, Localize.Get("GachaPanelRubyInfo"));
        }
    }

    private void UpdateText()
    {
        if (GachaResult.Pack == null)
        {
            return;
        }
        UserGacha gacha = GachaResult.Pack.UserGacha;
        MasterGacha gachaMaster = gacha.Master;
        GachaRunInfo gachaInfo = gacha.GetRunInfo();

        if (gacha.Master.PayType == CurrencyType.Ruby)
        {
            if (gacha.Master.IsUseBoughtRuby)
            {
                payType = string.Format(Localize.Get("Ruby_Bought_Text"));
            }
            else
            {
                payType = string.Format(Localize.Get("Ruby_Text"));
            }
        }
        else if (gacha.Master.PayType == CurrencyType.Honor)
        {
            payType = string.Format(Localize.Get("Honor_Text"));
        }

        if (gachaMaster.GachaType == GachaResultType.Hero)
        {
            textChar = string.Format(Localize.Get("Gacha_Hero_Animation_Title_Start"), gacha.TotalNumber, payType, gachaInfo.TotalPrice);
        }
        else if (gachaMaster.GachaType == GachaResultType.Equip)
        {
            textChar = string.Format(Localize.Get("Gacha_Equip_Animation_Title_Start"), gacha.TotalNumber, payType, gachaInfo.TotalPrice);
        }
        GachaResult.GachaAnimation.GachaHero.TextChar = textChar;
    }

    public void OnYes()
    {
        var diffTimeClickUp = Time.realtimeSinceStartup - lastGachaTime;
        if (diffTimeClickUp < 1f)
        {
            Debug.LogError("Duplicate gacha click");
            return;
        }
        
        lastGachaTime = Time.realtimeSinceStartup;
        if (GachaResult.Pack == null || GachaResult.Pack.UserGacha == null || GachaResult.Pack.UserGacha.Master == null)
        {
            return;
        }
        UserGacha gacha = GachaResult.Pack.UserGacha;
        MasterGacha gachaMaster = GachaResult.Pack.UserGacha.Master;
        if (GachaController.CheckFullBox(gachaMaster, GachaResult))
        {
            return;
        }
        if (!CheckShowNotEnoughMoney ())
        {
            return;
        }

        // Check group is end
        if (!TimeHelper.CheckNowIsInTime(GachaResult.GachaParent.CurrentGroup.StartDate, GachaResult.GachaParent.CurrentGroup.EndDate))
        {
            SimpleLayer.Instance.NotifyPopup.Show(Localize.Get("GachaOutOfTimeTitle"), Localize.Get("GachaOutOfTimeDes"), Localize.Get("OK_BUTTON"), () => OnExit());
            return;
        }

        if (checkClickOnYes)
        {
            return;
        }
        checkClickOnYes = true;
        UserGacha gacha1 = GachaResult.Pack.UserGacha;
        bool IsMultiGacha = (gacha1.TotalNumber > 1);
        GachaResultType GachaType = gacha1.Master.GachaType;
        if (IsMultiGacha)
        {
            GachaResult.GachaAnimation.TapButton = true;
            switch (GachaType)
            {
                case GachaResultType.Hero:
                    GachaResult.GachaAnimation.GachaNewMultiHero.ExecuteInitializeNewMultiHero();
                    break;
                case GachaResultType.Equip:
                    GachaResult.GachaAnimation.GachaNewMultiEquip.ExecuteInitializeNewMultiEquip();
                    break;
            }
        }
        AudioManager.Instance.PlaySystemVoice("GachaConfirm");
        PanelConfirm.SetActive(false);
        PanelRubyInfo.SetActive(false);
        Service<GachaService>.Instance.GetResult(gacha, GachaResult.GachaParent.CurrentGroup.Id, (listIds) =>
        {
            CallbackBuySuccess(listIds);
            uFrameKernel.Instance.Publish(new UpdateScreenCommand()
            {
                ContentType = typeof(GachaResultViewModel),
                AllowBack = false
            });
            TutorialTriggers.Set(TutorialTrigger.PlayGachaSuccess);
        }, (code) =>
        {
            PanelConfirm.SetActive(true);
            if (gacha.Master.PayType == CurrencyType.Ruby && gacha.Master.IsUseBoughtRuby)
            {
                // Show panel ruby but still enough to buy
                if (!gacha.Master.IsBatch)
                {
                    if (TranPanelMiddle != null)
                    {
                        Utilities.SetPosition(PanelRubyInfo, TranPanelMiddle.localPosition);
                    }
                }
                else
                {
                    if (TranPanelTop != null)
                    {
                        Utilities.SetPosition(PanelRubyInfo, TranPanelTop.localPosition);
                    }
                }

                PanelRubyInfo.SetActive(true);
            }
            else
            {
                PanelRubyInfo.SetActive(false);
            }
            checkClickOnYes = false;
        });


    }

    public void OnNo()
    {
        if (Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Gacha))
        {
            return;
        }
        if (checkClickOnNo)
        {
            return;
        }
        checkClickOnNo = true;

        GachaResult.GachaAnimation.ReDoGacha = true;

        uFrameKernel.Instance.Publish(new CloseScreenCommand()
        {
            ContentType = typeof(GachaResultViewModel)
        });
    }

    bool CheckShowNotEnoughMoney()
    {
        UserGacha gacha = GachaResult.Pack.UserGacha;
        UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
        GachaRunInfo gachaInfo = gacha.GetRunInfo();

        if (gacha.Master.PayType == CurrencyType.Ruby)
        {
            bool UseBoughtRuby = gacha.Master.IsUseBoughtRuby;
            long ownedRuby = UseBoughtRuby ? userMoney.BoughtRuby : userMoney.Ruby;
            // Not enough ruby ==> show shop
            if (ownedRuby < gachaInfo.TotalPrice)
            {
                if (gacha.Master.IsUseBoughtRuby)
                {
                    uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
                    {
                        Title = Localize.Get("NotEnoughGachaBoughtRubyTitle"),
                        Content = Localize.Get("NotEnoughGachaBoughtRubyMessage"),
                        ButtonName = Localize.Get("PopupWarningSellHero_2"),
                        Action = () =>
                        {
                            OnExit();
                        }
                    });
                }
                else
                {
                    Service<ShopService>.Instance.ShowLackOfMoney(gacha.Master.PayType);
                }
                return false;
            }
        }
        else
        {
            // Not enough honor ==> show shop
            if (userMoney.Honor < gachaInfo.TotalPrice)
            {
                Service<ShopService>.Instance.ShowLackOfMoney(gacha.Master.PayType);
                return false;
            }
        }
        return true;
    }
    public void OnSkip()
    {
        if (checkClickOnSkip)
        {
            return;
        }
        checkClickOnSkip = true;
        GachaResult.GachaAnimation.SkipEffect = true;
        SetActive(PanelEffect, false);
        if ((GachaResult.GachaAnimation.GachaType == GachaResultType.Hero))
        {
            GachaResult.GachaAnimation.GachaNewHero.SkipEffect = true;
            if (GachaResult.GachaAnimation.GachaNewMultiHero.Visible)
            {
                return;
            }
            GachaResult.GachaAnimation.GachaNewHero.Visible = false;
            GachaResult.GachaAnimation.GachaNewMultiHero.Visible = true;
            GachaResult.GachaAnimation.GachaNewHero.ExecuteShowNewHeroDone();
        }
        else if ((GachaResult.GachaAnimation.GachaType == GachaResultType.Equip))
        {
            if (GachaResult.GachaAnimation.GachaNewMultiEquip.Visible)
            {
                return;
            }
            GachaResult.GachaAnimation.GachaNewEquip.Visible = false;
            GachaResult.GachaAnimation.GachaNewMultiEquip.Visible = true;
            GachaResult.GachaAnimation.GachaNewEquip.ExecuteShowNewEquipDone();
        }
    }

    public void OnTap()
    {
        if (GachaResult.GachaAnimation.TapButton)
        {
            return;
        }
        GachaResult.GachaAnimation.TapButton = true;
        if ((GachaResult.GachaAnimation.GachaType == GachaResultType.Hero))
        {
            GachaResult.GachaAnimation.GachaNewHero.Visible = false;
        }
        else if ((GachaResult.GachaAnimation.GachaType == GachaResultType.Equip))
        {
            GachaResult.GachaAnimation.GachaNewEquip.Visible = false;
        }
        GachaResult.GachaAnimation.ExecuteShowGachaNew();
    }

    public void OnReDo()
    {
        if (Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Gacha))
        {
            return;
        }

        if (!CheckShowNotEnoughMoney ())
        {
            return;
        }

        // Check group is end
        if (!TimeHelper.CheckNowIsInTime(GachaResult.GachaParent.CurrentGroup.StartDate, GachaResult.GachaParent.CurrentGroup.EndDate))
        {
            SimpleLayer.Instance.NotifyPopup.Show(Localize.Get("GachaOutOfTimeTitle"), Localize.Get("GachaOutOfTimeDes"), Localize.Get("OK_BUTTON"), () => OnExit());
            return;
        }
        if (checkClickOnReDo)
        {
            return;
        }
        checkClickOnReDo = true;

        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(GachaResultViewModel),
            AllowBack = true
        });

        // Unload animations
        UnLoadHeroAnimations();

        GachaResult.GachaAnimation.ReDoGacha = true;    // Don't play single new animation
        GachaResult.State = GachaResultStep.Confirm;
        GachaResult.GachaAnimation.GachaHero.TextChar = textChar;
        UpdateText();
    }

    private bool HasFiveStar()
    {
        if (GachaResult.ResultHeroes == null)
        {
            return false;
        }

        for (int i = 0; i < GachaResult.ResultHeroes.Count; i++)
        {
            UserHero hero = GachaResult.ResultHeroes[i];
            if (hero != null)
            {
                if (hero.Rarity.ToInt() > RarityType.Four.ToInt() || hero.MasterHero.IsSpecial)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void OnExit()
    {
        MasterGacha gachaMaster = null;
        if (GachaResult.Pack != null && GachaResult.Pack.UserGacha != null)
        {
            gachaMaster = GachaResult.Pack.UserGacha.Master;
        }

        GachaResult.GachaAnimation.ReDoGacha = true;

        // Show rate app popup
        if (!Service<TutorialService>.Instance.IsRunningTutorial())
        {
            StoreReviewFeatureData StoreReview = Service<MasterSettingService>.Instance.SettingCommon.StoreReviewFeature;
            UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;
            if (StoreReview != null && StoreReview.Enable && userInfo.RateAppStatus == ReviewFeatureStatus.Start
                && gachaMaster != null && gachaMaster.GachaType == GachaResultType.Hero && HasFiveStar ())
            {
                uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
                {
                    Title = string.Empty,
                    Content = Localize.Get("USER_RATE_APP"),
                    TextYes = Localize.Get("USER_RATE_APP_YES"),
                    TextNo = Localize.Get("USER_RATE_APP_NO"),
                    CallbackYes = () =>
                    {
                        uFrameKernel.Instance.Publish(new CloseScreenCommand()
                        {
                            ContentType = typeof(GachaResultViewModel)
                        });
                        UserUpdateRateAppRequest request = new UserUpdateRateAppRequest();
                        request.IsDone = true;
                        request.Request(() =>
                        {

                        }, null);
                        string url = string.Empty;
#if UNITY_ANDROID
                        url = Service<MasterSettingService>.Instance.SettingCommon.StoreReviewFeature.LinkAndroid;

#elif UNITY_IOS
                        url = Service<MasterSettingService>.Instance.SettingCommon.StoreReviewFeature.LinkIOS;
#endif
                        Application.OpenURL(url);

                    },
                    CallbackNo = () =>
                    {

                        uFrameKernel.Instance.Publish(new CloseScreenCommand()
                        {
                            ContentType = typeof(GachaResultViewModel)
                        });
                        UserUpdateRateAppRequest request = new UserUpdateRateAppRequest();
                        request.IsDone = false;
                        request.Request(() =>
                        {

                        }, null);
                    }
                });
            }
            else
            {
                uFrameKernel.Instance.Publish(new CloseScreenCommand()
                {
                    ContentType = typeof(GachaResultViewModel)
                });
            }
        }
        else
        {
            uFrameKernel.Instance.Publish(new CloseScreenCommand()
            {
                ContentType = typeof(GachaResultViewModel)
            });
        }

    }

    void UnLoadHeroAnimations()
    {
        switch (GachaResult.GachaAnimation.GachaType)
        {
            case GachaResultType.Hero:
                GachaResult.GachaAnimation.GachaNewHero.HeroAnimation.ExecuteOnUnloadAnimation();
                if (GachaResult.GachaAnimation.GachaHero.IsMulti)
                {
                    UnLoadMultiHeroAsync(GachaResult.GachaAnimation.GachaNewMultiHero.HeroeAnimations);
                }
                break;
        }
    }

    void UnLoadMultiHeroAsync(ModelCollection<HeroAnimationViewModel> heroAnimations)
    {
        for (int i = heroAnimations.Count - 1; i >= 0; i--)
        {
            heroAnimations[i].ExecuteOnUnloadAnimation();
        }
    }
}
