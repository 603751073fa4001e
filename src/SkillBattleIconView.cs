/*
 * Drives one skill button in battle. Each frame Update runs UpdateCoolDown, which shows the
 * skill's stack priority and fills a cooldown overlay from the skill's own cooldown or, failing
 * that, the team 1 global cooldown; between battle ticks both countdowns are decremented locally
 * by frame time, and on a new tick they are resynced from the model. ControlSkillRotation then
 * shows the ready indicator when the overlay is empty. PointerDown and PointerUp split input into
 * a short tap, which lets AddSkillToStack queue the skill, and a hold of 0.5 s, which publishes a
 * command to open the skill description.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillBattleIconView : SkillBattleIconViewBase
{
    // Write your custom code here
    public Image CoolDownImage;
    public TMPro.TextMeshProUGUI PriorityText;
    public TMPro.TextMeshProUGUI CoolDownText;
    public Image BoderSkillIcon;
    public GameObject SkillRotation;


    public Image IconImg;
    public Button Button;
    /// <summary>
    /// Set after the first running frame, so the icon's world position is sent to the view model
    /// only once.
    /// </summary>
    public bool _hasGetPositionView = false;

    /// <summary>
    /// True between PointerDown and PointerUp; Update counts down the hold timer only while it is
    /// set.
    /// </summary>
    private bool pressed;
    /// <summary>
    /// Set only by a release that happens before the hold timer runs out, so AddSkillToStack
    /// ignores long presses.
    /// </summary>
    private bool canPickskill = false;
    /// <summary>
    /// Stops the open-description command from being published more than once per hold.
    /// </summary>
    private bool showSkillDescription = false;
    /// <summary>
    /// Seconds left before a hold opens the description; PointerUp resets it to 0.5.
    /// </summary>
    private float timeToOpenDescription = 0.5f;

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // Falls back to the Image on this object when no icon image was assigned.
        if (IconImg == null)
        {
            IconImg = GetComponent<Image>();
        }
        SetColorByHeroAttr(SkillBattleIcon.HeroType);

        // The first global cooldown is drawn against GlobalCDFirstConstant until it first reaches
        // zero.
        SkillBattleIcon.IsGlobalCDFirst = true;
        SkillBattleIcon.GlobalCDTeam1View = BattleManager.Instance.battleViewModel.GlobalCDTeam1;
        // The icon starts fully covered with texts and ready indicator hidden until the first
        // cooldown update decides otherwise.
        CoolDownImage.fillAmount = 1;
        CoolDownText.enabled = false;
        PriorityText.enabled = false;
        SkillRotation.SetActive(false);
        UpdateCoolDown();
    }

    private void SetColorByHeroAttr(HeroType heroType)
    {

        // Border colour follows the hero type, with black for any type not listed.
        switch (heroType)
        {
            case HeroType.Attack:
                BoderSkillIcon.color = new Color32(252, 0, 24, 255);
                break;
            case HeroType.Balanced:
                BoderSkillIcon.color = new Color32(152, 14, 194, 255);
                break;
            case HeroType.Defence:
                BoderSkillIcon.color = new Color32(195, 110, 13, 255);
                break;
            case HeroType.Magic:
                BoderSkillIcon.color = new Color32(2, 96, 163, 255);
                break;
            case HeroType.Support:
                BoderSkillIcon.color = new Color32(27, 199, 27, 255);
                break;
            default:
                BoderSkillIcon.color = new Color32(0, 0, 0, 255);
                break;
        }
    }

    private void UpdateCoolDown()
    {
        // Cooldown visuals only change during the start, finish-wave and prepare states; otherwise
        // the overlay keeps its last state.
        if (BattleManager.Instance.battleViewModel.BattleState != BattleState.BattleIsStart &&
            BattleManager.Instance.battleViewModel.BattleState != BattleState.BattleIsFinishWave &&
            BattleManager.Instance.battleViewModel.BattleState != BattleState.BattleIsPrepare)
        {
            return;
        }

        //PriorityText
        var i = BattleManager.Instance.battleViewModel.CheckSkillInStack(SkillBattleIcon.SkillBattleData);
        // Priority is the 1-based position in the skill stack, so index 0 shows "1"; it is hidden
        // when the skill is not stacked, the caster is dead, or either pick-skill flag is off.
        if (i >= 0 && !SkillBattleIcon.SkillBattleData.Caster.IsDead &&
            BattleManager.Instance.battleViewModel.CanShowPickSkill && BattleManager.Instance.battleViewModel.IsShowPickSkill)
        {
            PriorityText.enabled = true;
            PriorityText.text = ((i + 1)).ToString();
        }
        else
        {
            PriorityText.enabled = false;
        }
        // Before the battle is starting the icon stays fully covered and the cooldown code below
        // is skipped.
        if (!BattleManager.Instance.battleViewModel.IsStarting)
        {
            CoolDownImage.fillAmount = 1;
            return;
        }
        // A dead caster keeps the icon fully covered with no texts, and the ready indicator is not
        // updated.
        if (SkillBattleIcon.SkillBattleData.Caster.IsDead)
        {
            CoolDownText.enabled = false;
            CoolDownImage.fillAmount = 1;
            PriorityText.enabled = false;
            return;
        }
        
        // When both model cooldowns are zero the overlay is cleared first; the code below can
        // still refill it from the view-side values.
        if (SkillBattleIcon.SkillBattleData.CurrentCD <= 0 && SkillBattleIcon.GlobalCDTeam1View <= 0)
        {
            CoolDownText.enabled = false;
            CoolDownImage.fillAmount = 0;
        }

        // The tick saved before updating is compared below to tell a frame inside the same tick
        // from one that starts a new tick.
        var tick = SkillBattleIcon.Tick;
        if (tick != BattleManager.Instance.battle.Battle.Tick)
        {
            SkillBattleIcon.Tick = BattleManager.Instance.battleViewModel.Tick;
        }
        var isCD = false;
        // Within the same tick both view-side countdowns drop by frame time and are clamped at 0;
        // e.g. 0.01 left minus a 0.02 s frame gives 0.
        if (tick == BattleManager.Instance.battleViewModel.Tick)
        {
            if (SkillBattleIcon.CurrentCDView > 0)
            {
                SkillBattleIcon.CurrentCDView -= Time.deltaTime;
                SkillBattleIcon.CurrentCDView = SkillBattleIcon.CurrentCDView < 0
                    ? 0
                    : SkillBattleIcon.CurrentCDView;
                // The skill counts as cooling only if time is still left after this frame's
                // decrement.
                if (SkillBattleIcon.CurrentCDView > 0)
                {
                    isCD = true;
                }
            }
            if (SkillBattleIcon.GlobalCDTeam1View > 0)
            {
                SkillBattleIcon.GlobalCDTeam1View -= Time.deltaTime;
                SkillBattleIcon.GlobalCDTeam1View = SkillBattleIcon.GlobalCDTeam1View < 0
                    ? 0
                    : SkillBattleIcon.GlobalCDTeam1View;
            }
        }
        else
        {
            // On a new tick the view-side values are reset from the model's skill cooldown and
            // team 1 global cooldown.
            SkillBattleIcon.CurrentCDView = SkillBattleIcon.SkillBattleData.CurrentCD;
            SkillBattleIcon.GlobalCDTeam1View = BattleManager.Instance.battleViewModel.GlobalCDTeam1;
            if (SkillBattleIcon.CurrentCDView > 0)
            {
                isCD = true;
            }
        }
        if (isCD)
        {
            CoolDownText.enabled = true;
            // Fill is the remaining share of the maximum; e.g. 3 s left of 10 gives 0.3, and a
            // maximum of 0 gives an empty overlay.
            if(SkillBattleIcon.SkillBattleData.MaxCD > 0)
                CoolDownImage.fillAmount = (SkillBattleIcon.CurrentCDView * 1f) / SkillBattleIcon.SkillBattleData.MaxCD;
            else
                CoolDownImage.fillAmount = 0;
            // The number shows the model's cooldown rounded down, e.g. 2.7 shows "2".
            CoolDownText.text = ((int)Math.Floor(SkillBattleIcon.SkillBattleData.CurrentCD)).ToString();
        }
        else
        {
            CoolDownText.enabled = false;
            if (SkillBattleIcon.GlobalCDTeam1View > 0)
            {
                // The global cooldown fill divides by the first-use constant until the first one
                // has run out, then by the regular constant; e.g. 1.5 left of 3 gives 0.5.
                float globalcdForCalcFillAmount = SkillBattleIcon.IsGlobalCDFirst
                    ? BattleManager.Instance.battleViewModel.GlobalCDFirstConstant
                    : BattleManager.Instance.battleViewModel.GlobalCDConstant;
                CoolDownImage.fillAmount = (SkillBattleIcon.GlobalCDTeam1View * 1f) /
                                           globalcdForCalcFillAmount;
            }
            else
            {
                // Once the first global cooldown has fully run out the regular constant is used
                // from then on.
                if (SkillBattleIcon.IsGlobalCDFirst)
                {
                    SkillBattleIcon.IsGlobalCDFirst = false;
                }
                CoolDownImage.fillAmount = 0;
            }
        }

        // Runs only when none of the early returns above was taken.
        ControlSkillRotation();
    }

    private void ControlSkillRotation()
    {
        // A disabled button stays fully covered and its ready indicator is left as it is.
        if (!Button.interactable)
        {
            CoolDownImage.fillAmount = 1;
            return;
        }

        // The ready indicator is on exactly when the overlay is empty and off whenever any
        // cooldown fill remains.
        if (SkillRotation.activeSelf == false && CoolDownImage.fillAmount <= 0)
            SkillRotation.SetActive(true);
        if (SkillRotation.activeSelf == true && CoolDownImage.fillAmount > 0)
            SkillRotation.SetActive(false);
    }

    public override void Update()
    {
        base.Update();
        if (BattleManager.Instance.battle == null)
        {
            return;
        }
        if (!BattleManager.Instance.battleViewModel.IsRunning)
        {
            return;
        }
        // The position stored is the RectTransform position moved 0.2 units down, the second
        // assignment replacing the first.
        if (!_hasGetPositionView) {
            _hasGetPositionView = true;
            SkillBattleIcon.Position = transform.position;
            SkillBattleIcon.Position = GetComponent<RectTransform>().position + 
                            (new Vector3(0, -0.2f, 0));
        }

        // Cooldowns are not updated while the battle state is BattleIsNone.
        if (BattleManager.Instance.battleViewModel.BattleState != BattleState.BattleIsNone)
        {
            UpdateCoolDown();
        }

        if (pressed)
        {
            timeToOpenDescription -= Time.deltaTime;
            // After 0.5 s of holding, the description is formatted from the skill name, cooldown
            // and description into the localized template and published once, placed to the right
            // of the icon by half its rect width divided by 78.
            if (timeToOpenDescription <= 0f && !showSkillDescription)
            {
                var parentRect = GetComponent<RectTransform>();
                string SetDescription = Localize.Get("PopupHeroDetail_SkillActive_Description"); 
                var SetPosition =  new Vector3(transform.position.x + parentRect.rect.width/2/78, transform.position.y, transform.position.z);
                string desLocalize = string.Format(SetDescription, SkillBattleIcon.SkillBattleData.MasterSkill.Name, SkillBattleIcon.SkillBattleData.MasterSkill.Cooldown, SkillBattleIcon.SkillBattleData.MasterSkill.Description);

                uFrameKernel.Instance.Publish(new OpenSkillDescriptionCommand() { Description = desLocalize, SkillIconPosition = SetPosition});
                showSkillDescription = true;
            }
        }
    }

    public void AddSkillToStack()
    {
        // Taps only: the flag is cleared by PointerDown and set by PointerUp only when the release
        // came before the hold timer ran out.
        if (canPickskill)
        {
            if (BattleManager.Instance.battleViewModel == null)
            {
                Debug.Log("WTF!!!!!!!!!!!");
                return;
            }
            AudioManager.Instance.PlayLocalSound("ButtonClick");
            var skillbattle = SkillBattleIcon.SkillBattleData;
            // On the first pick, CanShowPickSkill is turned on, every skill already stacked for
            // team 1 is re-added with true, then this skill is added with false; later picks add
            // the skill with true.
            if (!BattleManager.Instance.battleViewModel.CanShowPickSkill)
            {
                BattleManager.Instance.battleViewModel.CanShowPickSkill = true;
                List<SkillBattle> SkillsOfTeam1;
                // Special boss real-time battles take the stacked skills by the player's own team
                // index instead.
                if (BattleManager.Instance.battleViewModel is BattleSpecialBossRealtimeViewModel)
                {
                    var vm = (BattleSpecialBossRealtimeViewModel)BattleManager.Instance.battleViewModel;
                    SkillsOfTeam1 = vm.GetStackSkillsByTeamIndexTeam1(vm.MyTeam.Index);
                }
                else
                {
                    SkillsOfTeam1 = BattleManager.Instance.battleViewModel.GetStackSkillByTeam(true);
                }
                foreach (var s in SkillsOfTeam1)
                {
                    BattleManager.Instance.battleViewModel.AddSkillWillBeStack(s.Caster.Index, s.Index,true);
                }

                BattleManager.Instance.battleViewModel.AddSkillWillBeStack(
                    skillbattle.Caster.Index, skillbattle.Index, false);
            }
            else
            {
                BattleManager.Instance.battleViewModel.
                    AddSkillWillBeStack(skillbattle.Caster.Index, skillbattle.Index,true);

            }

            // The tutorial is told about the click so it can advance.
            if (BattleManager.Instance.battleViewModel is BattleTutorialViewModel)
            {
                var vm = (BattleTutorialViewModel)BattleManager.Instance.battleViewModel;
                vm.ClickOnSkill();
            }
        }
    }

    public override void CoolDownChanged(float arg1)
    {
    }

    public void OnLoadIcon(Image img, long id)
    {
        if (img!=null && BattleManager.Instance.battle != null && BattleManager.Instance.battle.IconsCapture!=null)
        {
            Sprite spr = null;
            // A missing id leaves the sprite null, so the image is cleared rather than keeping its
            // old sprite.
            if (BattleManager.Instance.battle.IconsCapture.TryGetValue(id, out spr))
            {
            }
            
            img.sprite = spr;
        }
    }

    public override void IconIdChanged(long arg1) {
		// An id of 0 keeps the current icon.
		if (arg1 != 0)
		{
			OnLoadIcon(IconImg, arg1);
		}
	}

	public override void SetEnableSkillBattleIconExecuted(SetEnableSkillBattleIconCommand command)
    {
        // Execute your logic here
        Button.interactable = command.Argument;
        // Enabling recomputes the cooldown and then forces the ready indicator on; disabling
        // covers the icon and hides the indicator.
        if (Button.interactable)
        {
            UpdateCoolDown();
            SkillRotation.SetActive(true);
        }
        else
        {
            CoolDownImage.fillAmount = 1;
            SkillRotation.SetActive(false);
        }
    }


    public void PointerDown() {
        // Pressing starts the hold timer and cancels any pending tap pick.
        pressed = true;
        canPickskill = false;
    }

    public void PointerUp() {
        pressed = false;
        // A release with time left on the timer counts as a tap and allows AddSkillToStack.
        if(timeToOpenDescription > 0) {
            canPickskill = true;
        }
        timeToOpenDescription = 0.5f;
        // The close command is published on every release, whether or not a description was
        // opened.
        uFrameKernel.Instance.Publish(new CloseSkillDescriptionCommand());
        showSkillDescription = false;
    }
}
