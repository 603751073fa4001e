/*
 * Fills the campaign victory popup. It shows the star rating, clear time, exp and gold from the
 * battle result, and the player's level, name and exp bar from UserInfoService. Continuing opens
 * the reward through OpenReward rather than leaving the battle.
 */
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class BattleCampaignWinView : BattleCampaignWinViewBase
{
    #region Fields

    public Text LbTime;
    public Text LbLevel;
    public Text LbExp;
    public Text LbMoneyValues;
    public Slider SlideExp;
    public Text SliderExpText;
    public GameObject[] Rates;
    private int _star;
    #endregion

    #region Public Properties

    #endregion

    #region Public Methods and Operators
     protected override void Start()
    {
        base.Start();
    }
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
    }

    #endregion

    #region Methods
    public override void ResultDataChanged(BattleResultData arg1)
    {
        if (arg1 == null) return;
        

        BattleCampaignResultData resultData = (BattleCampaignResultData) arg1;
        // Only the star object at index Star - 1 is turned on. With three objects and Star 2,
        // Rates[1] shows while Rates[0] and Rates[2] hide. Star 0 hides them all, and null entries
        // are skipped.
        for (int i = 0; i < Rates.Length; i++)
        {
            GameObject star = Rates[i];
            if (star != null)
            {
                if (i == (resultData.Star - 1))
                {
                    SetActive(star,true);
                }
                else
                {
                    SetActive(star,false);
                }
            }
        }
        SetText(LbTime, TimeHelper.ConvertFromSecondsToFormatMinuteSecondJP(resultData.Time));
        var user = Service<UserInfoService>.Instance.UserInfo;
        SetText(LbLevel,new object[]{user.Level, user.Nickname}, "Lv {0} : {1}");
        SetText(LbExp, resultData.Exp);
        SetText(LbMoneyValues,resultData.Gold);
        
        // The percent is scaled by 1/100 for the slider and cut to a whole number for the label.
        // At level 12 with 37.5, that gives a bar value of 0.375 and the label "Lv12 37%".
        var percent = Service<UserInfoService>.Instance.GetUserInfoCurrentPercentEXP();
        
        // At max level the bar is pinned full and the label shows MAX in place of a percentage.
        if (Service<UserInfoService>.Instance.CheckUserInfoMaxLevel())
        {
            SlideExp.value = 1;
            SetText(SliderExpText,"Lv" + Service<UserInfoService>.Instance.UserInfo.Level + " MAX", "{0}"); 
        }
        else
        {
            SlideExp.value = percent/100;
            SetText(SliderExpText,"Lv"+Service<UserInfoService>.Instance.UserInfo.Level + " " + (int)percent +"%", "{0}");
        }
    }


    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }


    public override void ClosePopup()
    {
        Publish(new ClosePopupCommand(){ContentViewName = "BattleCampaignWinView"});
    }

    public override void SetEventSound()
    {
        PopupAnimator.OnCustomEvent1 += OnPlaySE;
    }

    /// <summary>
    /// On this win popup, the continue check always goes to the reward.
    /// </summary>
    public override void CheckGoContinueOrOpenRewardExecuted(CheckGoContinueOrOpenRewardCommand command)
    {
        OpenReward();
    }

    #endregion
}
