/*
 * Plays the raid boss intro. When shown, it stops the music, plays an opening sound and voice, and
 * loads an extra animation prefab. It then chains the SHOW, PLAY and HIDE animations, where each
 * completion callback starts the next after a 100 ms timer. After HIDE, if the intro is still
 * visible, a confirmation popup asks about sharing; both answers save the raid and differ only in
 * the share flag. Success opens the raid menu, and failure closes this popup.
 */
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;

using TMPro;

public class RaidIntroView : RaidIntroViewBase
{

    #region Member

    public TMPro.TextMeshProUGUI Level;

    public AnimatorHelper AnimManager;

    /// <summary>
    /// Subscription for the timer that starts PLAY after SHOW ends; OnSkip disposes it so a skipped
    /// intro does not start PLAY.
    /// </summary>
    private IDisposable _showCompleteDisposable;

    /// <summary>
    /// Set when the PLAY step completes or is skipped; OnSkip checks it so a skip after that point
    /// does nothing more.
    /// </summary>
    private bool _isPlayComplete;

    /// <summary>
    /// Instance of the loaded intro prefab. While it is set, loadAnimPrefab does not load again,
    /// and OnDestroy destroys it.
    /// </summary>
    private GameObject _introContent;

    private long _animCompleteID;

    /// <summary>
    /// Set in OnDestroy so a prefab load that finishes after destruction is ignored.
    /// </summary>
    private bool _isDestroyed = false;

    #endregion // Member

    #region override

    public override void RaidStageChanged(RaidStage arg1)
    {
        base.RaidStageChanged(arg1);
        if(arg1 != null)
        {
            // A boss level of 30 shows as Lv.30; a null stage clears the label.
            Level.text = "Lv." + arg1.BossLevel;
        }
        else
        {
            Level.text = string.Empty;
        }
    }

    #endregion // override

    #region Method

    /// <summary>
    /// Anim prefab 取得
    /// </summary>
    private void loadAnimPrefab()
    {
        var setting = Service<MasterSettingService>.Instance.SettingResource;

        if (_introContent == null && setting != null && setting.Bundles != null)
        {
            // If no bundle entry has the key AnimRaidIntro, no prefab is loaded and the intro runs
            // with its animations alone.
            var item = setting.Bundles.FirstOrDefault(x => x.Key == "AnimRaidIntro");
            if (item != null)
            {
                _animCompleteID = item.ItemId;
                AssetLoaderManager.Instance.LoadPrefab(_animCompleteID, OnLoadGameObjectComplete);
            }
        }
    }

    /// <summary>
    /// Anim prefab 読み込み完了
    /// </summary>
    /// <param name="gameObj">game object</param>
    private void OnLoadGameObjectComplete(GameObject gameObj)
    {
        // The load finishes asynchronously, so the view may already be destroyed; Unity's
        // overloaded null check reports a destroyed component as null.
        if (this == null || this.gameObject == null || this.gameObject.transform == null)
        {
            return;
        }

        if (_isDestroyed)
        {
            return;
        }

        if (gameObj != null)
        {
            _introContent = GameObject.Instantiate(gameObj);

            if(_introContent == null)
            {
                return;
            }

            _introContent.transform.SetParent(this.gameObject.transform);
            // Moved to the first sibling slot so that, in a UI hierarchy, it is drawn beneath the
            // view's other children.
            _introContent.transform.SetAsFirstSibling();
            _introContent.transform.localScale = Vector3.one;
            _introContent.transform.localEulerAngles = Vector3.zero;
            _introContent.transform.localPosition = Vector3.zero;
        }
    }

    protected override void OnDestroy()
    {
        _isDestroyed = true;
        // Particle textures of the intro instance are released before the instance is destroyed.
        GameUtil.UnloadParticlesTexture(_introContent);
        GameUtil.DestroyObj(_introContent);
    }

    #endregion // Method

    #region override func

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            AudioManager.Instance.StopMusic();
            AudioManager.Instance.PlaySoundEffectByKey("se_raidboss_op");
            // Reset on each showing so the skip logic applies again.
            _isPlayComplete = false;
            AnimManager.Play(TriggerName.SHOW);
            // intro prefab
            loadAnimPrefab();
            // Each completion handler clears itself after any completion, even one for a different
            // state, so the chain only continues when the expected state finishes.
            AnimManager.OnAnimationComplete = (state) =>
            {
                if (state == TriggerName.SHOW.ToString())
                {
                    OnShowComplete();
                }

                AnimManager.OnAnimationComplete = null;
            };
            AudioManager.Instance.PlaySystemVoice("Raid");
        }
         else
        {
            AudioManager.Instance.StopSoundEffectByKey("se_raidboss_op");
        }
        
    }

    #endregion

    #region Public Method

    // ------------------------------------------------
    // private methos
    // ------------------------------------------------

    private void OnShowComplete()
    {
        // A 100 ms pause before PLAY. AddTo ties the subscription to this object, so it ends when
        // the view is destroyed.
        _showCompleteDisposable = Observable.Timer(TimeSpan.FromMilliseconds(100f))
        .Subscribe(_ =>
        {
            AnimManager.Play(TriggerName.PLAY);
            AnimManager.OnAnimationComplete = (state) =>
            {
                if (state == TriggerName.PLAY.ToString())
                {
                    OnPlayComplete();
                }

                AnimManager.OnAnimationComplete = null;
            };
        })
        .AddTo(this);
    }

    private void OnPlayComplete()
    {
        _isPlayComplete = true;
        Observable.Timer(TimeSpan.FromMilliseconds(100f))
        .Subscribe(_ =>
        {
            AnimManager.Play(TriggerName.HIDE);
            AnimManager.OnAnimationComplete = (state) =>
            {
                if (state == TriggerName.HIDE.ToString())
                {
                    OnHideComplete();
                }

                AnimManager.OnAnimationComplete = null;
            };
        })
        .AddTo(this);
    }

    private void OnHideComplete()
    {
        // The share question is asked only while the intro is still visible; otherwise the
        // sequence ends silently after HIDE.
        if (RaidIntro.Visible)
        {

            // Both callbacks save the current raid stage with the same success and error handlers;
            // only the share flag differs.
            uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
            {
                Title = Localize.Get("RAID_SHARE_TITLE"),
                Content = Localize.Get("RAID_SHARE_RAID_MESSAGE"),
                CallbackNo = () => RaidIntroController.SaveRaid(RaidIntro.RaidStage, false, OnShareSuccess, OnShareError),
                CallbackYes = () => RaidIntroController.SaveRaid(RaidIntro.RaidStage, true, OnShareSuccess, OnShareError),
                AllowBack = false
            });
        }
        else
        {
        }
    }

    private void OnShareSuccess()
    {
        Publish(new OpenScreenCommand() { ContentType = typeof(RaidMenuViewModel) });
    }

    private void OnShareError()
    {
        Publish(new ClosePopupCommand() { ContentType = typeof(RaidIntroViewModel) });
    }

    // UI
    public void OnSkip()
    {
        // Cancels a pending PLAY start if SHOW has already finished.
        if (_showCompleteDisposable != null)
        {
            _showCompleteDisposable.Dispose();
            _showCompleteDisposable = null;
        }

        // Jumps straight to the HIDE step; once PLAY has completed, a skip does nothing further.
        if (!_isPlayComplete)
        {
            OnPlayComplete();
        }
    }

    #endregion // Public Method
}
