/*
 * Shows a skill icon with a border tinted by hero type, plus a long-press tooltip. After binding
 * it fires OnInitSkill. The executed handler reloads the sprite and border colour only when the
 * icon id or hero type differs from what it last applied. Pressing starts a half-second countdown
 * in Update. When it runs out, a formatted description is published once as a tooltip. Releasing
 * closes the tooltip and resets the timer.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillIconView : SkillIconViewBase
{
    public Image imgIcon;
    public Image BoderSkillIcon;

    public Vector3 offsetPos = new Vector3(0, 0, 0);
    /// <summary>
    /// These start at 0 and the enum's default, so an initial icon id of 0 loads nothing, and a
    /// default hero type sets no colour.
    /// </summary>
    private long _lastIconId;

    private HeroType _lastHeroType;

    /// <summary>
    /// Countdown in seconds; PointerUp restores it to 0.5.
    /// </summary>
    float timeToOpenDescription = 0.5f;
    bool pressed = false;
    bool showSkillDescription = false;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    
    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // The view model's signals exist only after its Bind, so this runs in AfterBind rather
        // than before.
        Skill.ExecuteOnInitSkill();
    }
    public override void OnInitSkillExecuted(OnInitSkillCommand command)
    {
        // Id 0 means no icon, and a repeated init with the same id skips the reload.
        if (Skill.IconId != 0 && Skill.IconId != _lastIconId)
        {
            _lastIconId = Skill.IconId;
            OnLoadThumb(imgIcon, Skill.IconId);
        }

        if (Skill.HeroType != _lastHeroType)
        {
            _lastHeroType = Skill.HeroType;
            SetColorByHeroAttr(Skill.HeroType);
        }
    }

    public void OnLoadThumb(Image img, long id)
    {
        AssetLoaderManager.Instance.LoadSprite(id, (spr) =>
        {
            if (spr != null)
            {
                // A null sprite keeps the previous image.
                img.sprite = spr;
            }
        }, false);
    }
    
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        ViewBase.SetActive(gameObject, arg1);
        
    }

    private void SetColorByHeroAttr(HeroType heroType)
    {
        switch (heroType)
        {
            case HeroType.Attack:
                BoderSkillIcon.color=new Color32(252, 0, 24, 255);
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
            // Any other hero type gets an opaque black border.
            default:
                BoderSkillIcon.color = new Color32(0, 0, 0, 255);
                break;
        }
    }

	public override void Update()
	{
		if (Skill == null)
		{
			return;
		}

		// With Interaction off, the countdown does not advance, so no tooltip opens.
		if (!Skill.Interaction)
		{
			return;
		}

		if (pressed)
		{
			timeToOpenDescription -= Time.deltaTime;
			// The flag stops the tooltip from being republished every frame while the press is
			// held.
			if (timeToOpenDescription <= 0 && !showSkillDescription)
			{
				var msgActiveFormat = Localize.Get("PopupHeroDetail_SkillActive_Description");
				var msgPassiveFormat = Localize.Get("PopupHeroDetail_SkillPassive_Description");
				// The passive format receives name and description as arguments 0 and 1. The
				// active format receives name, cooldown and description as 0, 1 and 2.
				var msg = Skill.IsPassiveSkill ? string.Format(msgPassiveFormat, Skill.SkillName, Skill.SkillDesc) : string.Format(msgActiveFormat, Skill.SkillName, Skill.SkillCD, Skill.SkillDesc);
				var rectTransform = GetComponent<RectTransform>();
				// The x offset adds a fraction of the icon's width. For example, width 140 and
				// offsetPos.x 0 shift x by 5.
				var pos = new Vector3(transform.position.x + offsetPos.x + rectTransform.rect.width/28, transform.position.y + offsetPos.y, transform.position.z);
				uFrameKernel.Instance.Publish(
					new OpenToolTipCommand()
					{
						Message = msg,
						Position = pos
					}
				);
				showSkillDescription = true;
			}
		}
	}

	public void PointerDown()
	{
		pressed = true;
	}
	
	public void PointerUp()
	{
		// Releasing always publishes a close and rearms the timer, whether or not a tooltip
		// opened.
		pressed = false;
		timeToOpenDescription = 0.5f;
		uFrameKernel.Instance.Publish(new CloseToolTipCommand() );
		showSkillDescription = false;
	}
}
