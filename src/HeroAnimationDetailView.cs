/*
 * Detail panel for an animated hero. When visibility changes, it moves its info panel to the side
 * that matches HeroAnimation.IsFlip. When the hero icon is initialized, it fills four stat texts.
 * It destroys skill views as they leave the bound Skills collection. Stats show either the hero's
 * current values or its level-30 values together with the gain over the previous rarity at that
 * level.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;

public class HeroAnimationDetailView : HeroAnimationDetailViewBase
{
    [Header("UI for detail view")]
    public Text txtHP;
    public Text txtAttack;
    public Text txtDefence;
    public Text txtSpeed;
    public GameObject goSkillPrefab;
    public GameObject goPanelInfo;
    public Transform LeftTransform;
    public Transform RightTransform;
    /// <summary>
    /// Takes the stat value and its gain; the gain is shown in green through rich-text color tags.
    /// </summary>
    private const string INCREASE_FORMAT = "{0} <color=green>(+{1})</color>";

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
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // If any of the three references is missing, the panel stays where it is.
        if (goPanelInfo == null || RightTransform == null || LeftTransform == null)
            return;

        // Reparenting and zeroing localPosition puts the panel at the chosen anchor's origin.
        if (HeroAnimation.IsFlip)
        {
            goPanelInfo.transform.SetParent(RightTransform);
            goPanelInfo.transform.localPosition = Vector3.zero;
        }
        else
        {
            goPanelInfo.transform.SetParent(LeftTransform);
            goPanelInfo.transform.localPosition = Vector3.zero;
        }
    }

    public override void OnInitHeroIconExecuted(OnInitHeroIconCommand command)
    {
        base.OnInitHeroIconExecuted(command);
        // With no hero the texts keep their earlier values.
        if (this.HeroAnimation.Hero == null)
            return;

        if (!this.HeroAnimation.IsShowMaxAttribute)
        {
            SetText(this.txtHP, this.HeroAnimation.Hero.HeathPoint, "{0}");
            SetText(this.txtAttack, this.HeroAnimation.Hero.PhysicAttack, "{0}");
            SetText(this.txtDefence, this.HeroAnimation.Hero.Defence, "{0}");
            SetText(this.txtSpeed, this.HeroAnimation.Hero.Speed, "{0}");
        }
        else
        {
            // Both heroes are set to level 30, and the one stepped back a rarity by Previous() is
            // the baseline, so each increase is the gain from the current rarity. For example,
            // attack 500 against 420 shows "500 (+80)" with +80 in green.
            UserHero previousHero = this.HeroAnimation.Hero.UserHeroClone;
            previousHero.Rarity = previousHero.Rarity.Previous();
            previousHero.Level = 30;
            UserHero maxHero = this.HeroAnimation.Hero.UserHeroClone;
            maxHero.Level = 30;
            int attackIncrease = maxHero.PhysicAttack - previousHero.PhysicAttack;
            int defenceIncrease = maxHero.Defence - previousHero.Defence;
            int speedIncrease = maxHero.Speed - previousHero.Speed;
            int hpIncrease = maxHero.HeathPoint - previousHero.HeathPoint;
            SetText(this.txtHP, new object[] { maxHero.HeathPoint, hpIncrease }, INCREASE_FORMAT);
            SetText(this.txtAttack, new object[] { maxHero.PhysicAttack, attackIncrease }, INCREASE_FORMAT);
            SetText(this.txtDefence, new object[] { maxHero.Defence, defenceIncrease }, INCREASE_FORMAT);
            SetText(this.txtSpeed, new object[] { maxHero.Speed, speedIncrease }, INCREASE_FORMAT);
        }
    }

    public override ViewBase SkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // Each skill model gets a view from InstantiateView with no prefab given.
        return this.InstantiateView(viewModel);
    }

    public override void SkillsAdded(ViewBase view)
    {
        base.SkillsAdded(view);
    }

    public override void SkillsRemoved(ViewBase view)
    {
        base.SkillsRemoved(view);
        // Destroying the GameObject keeps a removed skill's view from staying in the scene after
        // its model leaves the collection.
        if (view == null)
            return;

        Destroy(view.gameObject);
    }
}
