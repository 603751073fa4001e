using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using uFrame.Kernel;

/// <summary>
/// Arena header view
/// </summary>
public class ArenaBattleHeaderView : ArenaBattleHeaderViewBase
{
    /// <summary>
    /// HP sliders take the raw float from the view model, so each slider's min and max must match
    /// the HP scale that the model sends.
    /// </summary>
    [Header("User Info")]
    public Slider sliderUserHPBar;          // HP bar
    public Image imgUserAvatar;             // Avatar
    public Image imgUserGradeIcon;          // Grade
    public TextMeshProUGUI txtUserPoint;    // Grade point
    public Text txtUserNickName;            // NickName

    [Header("Opponent Info")]
    public Slider sliderOpponentHPBar;      // HP bar
    public Image imgOpponentAvatar;         // Avatar
    public Image imgOpponentGradeIcon;      // Grade
    public TextMeshProUGUI txtOpponentPoint;// Grade point
    public Text txtOpponentNickName;        // NickName

    [Header("Battle Info")]
    public TextMeshProUGUI txtRemainTime;   // Remain time
    public TextMeshProUGUI txtNumOfTurn;    // Num of turn

    #region Initialize binding

    /// <summary>
    /// Don't change ViewModel any more.
    /// </summary>
    /// <param name="model"></param>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    /// <summary>
    /// Binding for View
    /// </summary>
    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// After initializing the binding, init view model's property.
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();
        // Asks the view model to fill its header state only after all bindings exist. Run earlier,
        // the resulting property changes would reach no callback.
        ArenaBattleHeader.ExecuteOnInitArenaHeaderModel();
    }

    #endregion

    #region Process ViewModel event and Elaboration

    /// <summary>
    /// Change opponent hp
    /// </summary>
    /// <param name="arg1">HP</param>
    public override void OpponentHPChanged(float arg1)
    {
        // The value is assigned as is; the slider clamps it to its own range.
        sliderOpponentHPBar.value = arg1;
    }

    /// <summary>
    /// Change user opponent info
    /// </summary>
    /// <param name="arg1">User Info</param>
    public override void OpponentInfoChanged(UserInfoCommonItemViewModel arg1)
    {
        // A null info skips the update, so the previous opponent's data stays on screen.
        if (arg1 == null)
            return;

        // Initialises the item model before its fields are read below.
        arg1.ExecuteOnInitUserInfoModel();

        // The sprite loads through a callback, so the avatar can appear after the name and points
        // have been set.
        AssetLoaderManager.Instance.LoadSprite(arg1.Avatar, (spr) => {
            SetImage(imgOpponentAvatar, spr);
        });

        Utilities.SetText(txtOpponentNickName, arg1.NickName);
        Utilities.SetText(txtOpponentPoint, arg1.ArenaPoint);

        // With no medal, the grade icon keeps whatever sprite it already had.
        if (arg1.ArenaMedal != null)
        {
            AssetLoaderManager.Instance.LoadSprite(arg1.ArenaMedal.Icon, (sprite) => {
                imgOpponentGradeIcon.sprite = sprite;
            });
        }
    }

    /// <summary>
    /// Change user hp
    /// </summary>
    /// <param name="arg1">HP</param>
    public override void UserHPChanged(float arg1)
    {
        sliderUserHPBar.value = arg1;
    }

    /// <summary>
    /// Change user info
    /// </summary>
    /// <param name="arg1">User Info</param>
    public override void UserInfoChanged(UserInfoCommonItemViewModel arg1)
    {
        if (arg1 == null)
            return;

        // Same order as for the opponent: init the item model first, then read its fields.
        arg1.ExecuteOnInitUserInfoModel();

        AssetLoaderManager.Instance.LoadSprite(arg1.Avatar, (spr) => {
            SetImage(imgUserAvatar, spr);
        });

        Utilities.SetText(txtUserNickName, arg1.NickName);
        Utilities.SetText(txtUserPoint, arg1.ArenaPoint);

        if (arg1.ArenaMedal != null)
        {
            AssetLoaderManager.Instance.LoadSprite(arg1.ArenaMedal.Icon, (sprite) => {
                imgUserGradeIcon.sprite = sprite;
            });
        }
    }

    /// <summary>
    /// Turn was changed
    /// </summary>
    /// <param name="arg1">Number of the turn</param>
    public override void NumOfTurnChanged(int arg1)
    {
        base.NumOfTurnChanged(arg1);
        // The localized "TurnFormat" must contain a {0} placeholder for the turn number, or
        // string.Format fails or drops the number.
        Utilities.SetText(txtNumOfTurn, string.Format(Localize.Get("TurnFormat"), arg1));
    }

    /// <summary>
    /// Arena remain time
    /// </summary>
    /// <param name="command">Command</param>
    public override void OnArenaRemainTimeExecuted(OnArenaRemainTimeCommand command)
    {
        base.OnArenaRemainTimeExecuted(command);
        // The remaining time arrives as the command's Argument and is shown without any formatting
        // here.
        Utilities.SetText(txtRemainTime, command.Argument);
    }

    #endregion
}
