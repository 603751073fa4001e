/*
 * Runs the gacha door-opening scene. The player drags either door sideways, and once a door passes
 * a threshold the view finishes the opening by itself. It then plays a sound and animator triggers
 * chosen by the multi and special flags, waits a computed delay, signals completion and slides the
 * doors shut. Bind starts a coroutine that loads one background sprite into both renderers and
 * keeps the ids OnDestroy needs to unload it. Both door handlers share the press and origin
 * fields, and DoneMove, cleared on every show, lets the opening fire once per showing.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GachaHeroAnimView : GachaHeroAnimViewBase
{
    /// <summary>
    /// Their onDown, onDrag and onEnd delegates are assigned in MoveLeftDoor and MoveRightDoor.
    /// </summary>
    public DragHandler DragHandlerLeft;
    public DragHandler DragHandlerRight;

    public Transform LeftDoorTrans;
    public Transform RightDoorTrans;

    public Animator AnimGacha;
    public Animator AnimChar;

    public TextMeshProUGUI TextChar;

    public SpriteRenderer BgGacha1;
    public SpriteRenderer BgGacha2;

    /// <summary>
    /// Asset id and the reference id returned by the load; ClearAllImageInView needs both to
    /// release the sprite.
    /// </summary>
    private long _backgroundGachaId;
    private long _backgroundGachaRefId;
    private static string _animStart = "START";
    private static string _animShow = "SHOW";
    private static string _animSpecial = "SPECIAL";
    private static string _animNormal = "NORMAL";
    private static string _animOpenDoorDone = "OPENDOORDONE";
    private static string _animScare = "SCARE";

    private static string _triggerNormal = "NORMAL";
    private static string _triggerSingle = "SINGLE";
    private static string _triggerMuti = "MUTI";
    private static string _triggerSpecial = "SPECIAL";

    /// <summary>
    /// Set once a door crosses the threshold so that AutoMoveDoor runs only once while DoneMove
    /// stays true; VisibleChanged(true) clears it.
    /// </summary>
    private bool DoneMove;
    private Vector3 originPositionLeft;
    private Vector3 originPositionRight;
    /// <summary>
    /// World-space point where the current drag began; delta is measured from it.
    /// </summary>
    private Vector3 pressPosition;
    private Vector3 delta;

    private IEnumerator GenerateBg()
    {
        // Without a setting screen nothing is loaded and both renderers keep their current
        // sprites.
        if (Service<MasterSettingService>.Instance.SettingScreen == null)
        {
            yield break;
        }
        _backgroundGachaId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground("Gacha_Anim");
        // One sprite goes to both renderers; the returned reference id is kept for the matching
        // unload.
        _backgroundGachaRefId = AssetManager.Instance.LoadSpriteWithReference(_backgroundGachaId, sprite =>
        {
            this.SetSpriteRenderer(BgGacha1, sprite);
            this.SetSpriteRenderer(BgGacha2, sprite);
        });
        yield return null;
    }

    private void ClearAllImageInView()
    {
        AssetManager.Instance.UnloadSprite(_backgroundGachaId, _backgroundGachaRefId);
    }


    protected override void OnDestroy()
    {
        ClearAllImageInView();
    }

    public override void ShowAnimChanged(bool arg1)
    {
        base.ShowAnimChanged(arg1);

        if (!arg1)
        {
            return;
        }
        // Only a change to true plays SHOW; a change to false leaves the animator as it is.
        AnimGacha.Play(_animShow);
    }

    public override void TextCharChanged(string arg1)
    {
        base.TextCharChanged(arg1);
        // The label reads the view model's TextChar property rather than arg1.
        TextChar.text = GachaHeroAnim.TextChar;
    }

    public override void Bind()
    {
        base.Bind();
        StartCoroutine(GenerateBg());
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
        // Each showing restarts the gacha animator at START and the character at NORMAL, and
        // clears DoneMove so a drag can open the doors again.
        if (arg1)
        {
            AnimGacha.Play(_animStart);
            AnimChar.Play(_animNormal);
            DoneMove = false;
        }
        else
        {
            AnimChar.Play(_animNormal);
        }
    }

    private void AutoMoveDoor()
    {
        TutorialTriggers.Set(TutorialTrigger.GachaMoveDoor);
        // Delay in ms before completion: base 2800, plus 1300 for multi, plus 800 for special.
        // Single normal gives 2800, single special 3600, multi normal 4100, multi special 4900.
        int timeMax = 2800;
        LeftDoorTrans.transform.DOLocalMoveX(-2.2f, 0.5f);
        RightDoorTrans.transform.DOLocalMoveX(2.2f, 0.5f);
        ExecuteInviBackButton();
		
        AudioManager.Instance.StopMusic();
        // Multi draws pick the sound by the special flag; every single draw uses the same sound.
        if (GachaHeroAnim.IsMulti && GachaHeroAnim.IsSpecial)
        {
            AudioManager.Instance.PlaySoundEffectByKey("gacha_11ren_animation_kakutei_se");
        }
        else if (GachaHeroAnim.IsMulti && !GachaHeroAnim.IsSpecial)
        {
            AudioManager.Instance.PlaySoundEffectByKey("gacha_11ren_animation_se");
        }
        else if (!GachaHeroAnim.IsMulti)
        {
            AudioManager.Instance.PlaySoundEffectByKey("gacha_1ren_animation_se");
        }

        // Two triggers always reach the animator, one for multi or single and one for special or
        // normal.
        if (GachaHeroAnim.IsMulti)
        {
            timeMax += 1300;
            AnimGacha.SetTrigger(_triggerMuti);
        }
        else
        {
            AnimGacha.SetTrigger(_triggerSingle);
        }

        if (GachaHeroAnim.IsSpecial)
        {
            timeMax += 800;
            AnimGacha.SetTrigger(_triggerSpecial);
            // A special draw plays SCARE at once and switches the character to SPECIAL 1000 ms
            // later.
            AnimChar.Play(_animScare);
            Observable.Timer(TimeSpan.FromMilliseconds(1000)).Subscribe(_ => { AnimChar.Play(_animSpecial); });
        }
        else
        {
            AnimGacha.SetTrigger(_triggerNormal);
            AnimChar.Play(_animScare);
        }

        AnimGacha.Play(_animOpenDoorDone);
        // After timeMax ms, completion is reported first, then the doors return to x 0.
        Observable.Timer(TimeSpan.FromMilliseconds(timeMax)).Subscribe(_ =>
        {
            ExecuteOpenGachaDone();
            AutoReMoveDoor();
        });
    }

    /// <summary>
    /// Both doors go back to local x 0 over 0.2 s. This runs when a drag ends short of the
    /// threshold and after the opening completes.
    /// </summary>
    private void AutoReMoveDoor()
    {
        LeftDoorTrans.transform.DOLocalMoveX(0.0f, 0.2f);
        RightDoorTrans.transform.DOLocalMoveX(0.0f, 0.2f);
    }

    private void MoveLeftDoor()
    {
        DragHandlerLeft.onDown = data =>
        {
            // Both doors' start positions and the press point are captured so that every drag
            // frame is offset from the start of the gesture.
            originPositionLeft = LeftDoorTrans.position;
            originPositionRight = RightDoorTrans.position;
            pressPosition = data.pressEventCamera.ScreenToWorldPoint(data.pressPosition);
        };

        DragHandlerLeft.onDrag = data =>
        {
            // Only x is kept. Example: press at world x 0.3 and drag to -0.2 gives delta.x -0.5,
            // so the left door moves 0.5 left and the right door 0.5 right.
            delta = data.pressEventCamera.ScreenToWorldPoint(data.position) - pressPosition;
            delta.y = 0;
            delta.z = 0;

            // Past local x -1.1, the doors stop following the finger and the automatic opening
            // takes over.
            if (LeftDoorTrans.localPosition.x < -1.1f)
            {
                if (!DoneMove)
                {
                    AutoMoveDoor();
                }
                DoneMove = true;
            }
            else if (delta.x < 0)
            {
                // Doors follow only leftward drags; a rightward offset leaves them where they are.
                LeftDoorTrans.position = originPositionLeft + delta;
                RightDoorTrans.position = originPositionRight - delta;
            }
        };

        DragHandlerLeft.onEnd = data =>
        {
            // On release, a door past the threshold opens the gacha; otherwise both doors snap
            // back closed.
            if (LeftDoorTrans.localPosition.x < -1.1f)
            {
                if (!DoneMove)
                {
                    AutoMoveDoor();
                }
                DoneMove = true;
            }
            else
            {
                AutoReMoveDoor();
            }
        };
    }

    private void MoveRightDoor()
    {
        DragHandlerRight.onDown = data =>
        {
            originPositionLeft = LeftDoorTrans.position;
            originPositionRight = RightDoorTrans.position;
            pressPosition = data.pressEventCamera.ScreenToWorldPoint(data.pressPosition);
        };

        DragHandlerRight.onDrag = data =>
        {
            delta = data.pressEventCamera.ScreenToWorldPoint(data.position) - pressPosition;
            delta.y = 0;
            delta.z = 0;

            // Mirror of the left door: the threshold is +1.1, only rightward drags move the doors,
            // and the left door moves opposite.
            if (RightDoorTrans.localPosition.x > 1.1f)
            {
                if (!DoneMove)
                {
                    AutoMoveDoor();
                }
                DoneMove = true;
            }
            else if (delta.x > 0)
            {
                LeftDoorTrans.position = originPositionLeft - delta;
                RightDoorTrans.position = originPositionRight + delta;
            }
        };

        DragHandlerRight.onEnd = data =>
        {
            if (RightDoorTrans.localPosition.x > 1.1f)
            {
                if (!DoneMove)
                {
                    AutoMoveDoor();
                }
                DoneMove = true;
            }
            else
            {
                AutoReMoveDoor();
            }
        };
    }

    protected override void Start()
    {
        base.Start();
        // The drag handlers are assigned once here, and only if the view model is already Visible
        // when Start runs.
        if (GachaHeroAnim.Visible)
        {
            MoveLeftDoor();
            MoveRightDoor();
        }
    }
}
