/*
 * Fills the dungeon victory popup with the clear time, exp, the player's level and name, and the
 * exp bar. Continuing opens the reward through OpenReward rather than leaving the battle.
 */
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class BattleDungeonWinView : BattleDungeonWinViewBase
{
    #region Fields

    public Text LbTime;
    public Text LbLevel;
    public Text LbExp;
    public Text LbMoneyValues;
    public Slider SlideExp;
    public Text SliderExpText;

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
        

        BattleDungeonResultData resultData = (BattleDungeonResultData) arg1;
        SetText(LbTime, TimeHelper.ConvertFromSecondsToFormatMinuteSecondJP(resultData.Time));
        var user = Service<UserInfoService>.Instance.UserInfo;
        var moneyCount = Service<UserMoneyService>.Instance.GetUserMoney();
        SetText(LbLevel,new object[]{user.Level, user.Nickname}, "Lv {0} : {1}");
        SetText(LbExp, resultData.Exp);
        // The gold label shows the player's current total from UserMoneyService rather than an
        // amount from the result.
        SetText(LbMoneyValues,moneyCount.Gold);
        // The percent is scaled by 1/100 for the slider and cut to a whole number for the label.
        // At level 20 with 45.5, that gives a bar value of 0.455 and the label "Lv20 45%".
        var percent = Service<UserInfoService>.Instance.GetUserInfoCurrentPercentEXP();
        
        // At max level the bar is pinned at 1 and the label shows MAX in place of a percentage.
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
        Publish(new ClosePopupCommand(){ContentViewName = "BattleDungeonWinView"});
    }

    public override void SetEventSound()
    {
        PopupAnimator.OnCustomEvent1 += OnPlaySE;
    }

    /// <summary>
    /// The win popup's continue check always leads to the reward.
    /// </summary>
    public override void CheckGoContinueOrOpenRewardExecuted(CheckGoContinueOrOpenRewardCommand command)
    {
        OpenReward();
    }

    #endregion
}
