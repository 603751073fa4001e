/*
 * Shows the quest-clear popup: the quest name goes into a text field. Becoming visible plays the
 * clear sound effect and the "ClearQuest" animator state, and becoming hidden stops that sound. On
 * destroy, the animated content's particle textures are unloaded before the content object is
 * destroyed.
 */
using TMPro;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class ClearQuestView : ClearQuestViewBase
{
    public TextMeshProUGUI QuestNameText;
    public Animator Anim;
    public GameObject AnimContent;
    /// <summary>
    /// Empty override: closing needs no view-side work here.
    /// </summary>
    public override void CloseClearQuestExecuted(CloseClearQuestCommand command)
    {
        
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            AudioManager.Instance.PlaySoundEffectByKey("clearquest_se");
            Anim.Play("ClearQuest");
        }
        else
        {
            AudioManager.Instance.StopSoundEffectByKey("clearquest_se");
        }
    }

    public override void QuestNameChanged(string arg1)
    {
        base.QuestNameChanged(arg1);
        QuestNameText.text = arg1;
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);

    }

    public override void Bind()
    {
        base.Bind();
        
    }


    protected override void OnDestroy()
    {
        GameUtil.UnloadParticlesTexture(AnimContent);
        GameUtil.DestroyObj(AnimContent);
    }
}
