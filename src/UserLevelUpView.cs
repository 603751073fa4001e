/*
 * Level-up popup view. When shown it plays the "UserLevelUp" animator state, a sound effect and a
 * system voice, and when hidden it stops both sounds. When the title changes it fills the two text
 * fields from UserLevelUp and sets UserLevelUp.IDImage from the master settings. The close command
 * override is empty and does not call base.
 */
using UnityEngine;
using uFrame.Attributes;
using TMPro;
using UnityEngine.Serialization;
public class UserLevelUpView : UserLevelUpViewBase
{
    public TextMeshProUGUI UserLevel;
    public TextMeshProUGUI UserStiamana;
    public Animator Anim;
    /// <summary>
    /// Empty without a base call, so executing the close command has no effect in this view.
    /// </summary>
    public override void CloseUserLevelUpExecuted(CloseUserLevelUpCommand command)
    {
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // Showing and hiding are symmetric: each sound started on show is stopped on hide.
        if (arg1)
        {
            Anim.Play("UserLevelUp");
            AudioManager.Instance.PlaySoundEffectByKey("userlevelup_se", 1f);
            AudioManager.Instance.PlaySystemVoice("LevelUp");
        }
        else
        {
            AudioManager.Instance.StopSoundEffectByKey("userlevelup_se");
            AudioManager.Instance.StopCurrentSystemVoice();
        }
    }

    /// <summary>
    /// The new title value in arg1 is never used. The change only serves as the moment to refresh
    /// the image id and both texts from UserLevelUp.
    /// </summary>
    public override void TextTitleChanged(string arg1)
    {
        // Reads the master setting resource from the data service. If GetOne returns null, the
        // next line throws.
        MasterSettingResource masterSetting = DataService<long, MasterData>.Instance.GetOne<MasterSettingResource>();
        UserLevelUp.IDImage = masterSetting.GetImage("UserLevelUp");
        UserLevel.text = UserLevelUp.UserLevel.ToString();
        UserStiamana.text = UserLevelUp.UserStimana.ToString();
    }
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
    #region Event Handlers


    #endregion

    #region Aggregated Events


    #endregion

    #region Commands



    #endregion

}
