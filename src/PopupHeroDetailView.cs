/*
 * Fills the hero detail popup from a hero view model: an icon view, name, description, level,
 * stats and a character-voice line. It also toggles the lock buttons and forwards lock and
 * description requests to the popup view model. `HeroAnimChanged` is the entry point. It refreshes
 * the text, then creates or reuses the icon view under `transHeroAnim`. The action-button and
 * equipment panels are shown only for heroes whose data type is `UserHero`.
 */
using uFrame.MVVM.ViewModels;

public partial class PopupHeroDetailView : PopupHeroDetailViewBase
{
	public UnityEngine.GameObject goHeroAnimPrefab;
	public UnityEngine.GameObject goHeroIconBasePrefab;
	public UnityEngine.GameObject goEquipPrefab;
	public UnityEngine.GameObject goSkillPrefab;
	
	public UnityEngine.GameObject btnLock;
	public UnityEngine.GameObject btnUnlock;
	public UnityEngine.GameObject goPanelButtons;
	public UnityEngine.GameObject goPanelEquips;
	
	public UnityEngine.Transform transHeroAnim;
	private uFrame.MVVM.Views.ViewBase _heroViewBase;
	
	public TMPro.TextMeshProUGUI txtTypeHero;
	public TMPro.TextMeshProUGUI txtNameHero;
	public TMPro.TextMeshProUGUI txtNickNameHero;
	public TMPro.TextMeshProUGUI txtDescription;
	public TMPro.TextMeshProUGUI txtLevel;
	public TMPro.TextMeshProUGUI txtCharacterVoice;
	public UnityEngine.UI.Text txtAttack;
	public UnityEngine.UI.Text txtTypeAttack;
	public UnityEngine.UI.Text txtDefence;
	public UnityEngine.UI.Text txtSpeed;
	public UnityEngine.UI.Text txtHP;
	public UnityEngine.UI.Slider sldExpbar;
	[UnityEngine.TooltipAttribute("list of Sprite known as type of hero")]
    public UnityEngine.UI.Image imgHeroType;
	/// <summary>
	/// The order must follow the cases in `GetSpriteTypeHero`, positions 0 to 5 from Attack to
	/// Rainbow.
	/// </summary>
	public System.Collections.Generic.List<UnityEngine.Sprite> heroTypeList = new System.Collections.Generic.List<UnityEngine.Sprite>(5);

	private HeroIconView _heroIconView;
	
	/// <summary>
	/// The shared popup initialisation command runs each time the popup becomes visible, and not
	/// when it hides.
	/// </summary>
	public override void VisibleChanged(bool arg1)
    {
		base.VisibleChanged(arg1);
		if (arg1)
		{
			this.PopupHeroDetail.Execute(new InitPopupCommonCommand());
		}
		
		return;
    }


	private void DestroyHeroAnimtion(ref uFrame.MVVM.Views.ViewBase viewBase)
	{
		if (viewBase != null)
		{
			HeroAnimationView heroAnimationView = (HeroAnimationView)viewBase;
			heroAnimationView.ExecuteOnUnloadAnimation();
			uFrame.MVVM.Views.ViewBase.DestroyViewBase(ref viewBase);
		}
	}

	/// <summary>
	/// Equipment views use `goEquipPrefab` when it is set and otherwise the default instantiation
	/// for the view model.
	/// </summary>
	public override uFrame.MVVM.Views.ViewBase EquipsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		if (this.goEquipPrefab != null)
		{
			return this.InstantiateView(goEquipPrefab, viewModel);
		}
		
		return this.InstantiateView(viewModel);
	}
	
	public override void EquipsRemoved(uFrame.MVVM.Views.ViewBase view)
	{
		base.EquipsRemoved(view);
		uFrame.MVVM.Views.ViewBase.DestroyViewBase(ref view);
	}

	
	public override void SkillsRemoved(uFrame.MVVM.Views.ViewBase view)
	{
		base.SkillsRemoved(view);
		uFrame.MVVM.Views.ViewBase.DestroyViewBase(ref view);
	}
	
	public override void PassiveSkillsRemoved(uFrame.MVVM.Views.ViewBase view)
	{
		base.PassiveSkillsRemoved(view);
		uFrame.MVVM.Views.ViewBase.DestroyViewBase(ref view);
	}
	
	public override uFrame.MVVM.Views.ViewBase SkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		return this.InstantiateView(goSkillPrefab, viewModel);
	}

	public override uFrame.MVVM.Views.ViewBase PassiveSkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		return this.InstantiateView(goSkillPrefab, viewModel);
	}
	
	/// <summary>
	/// The text is refreshed before the null check; a null view model then only hides the existing
	/// icon view. The first call instantiates `goHeroIconBasePrefab` at unit scale and caches its
	/// `HeroIconView`. Later calls reactivate that view and re-run its icon setup.
	/// </summary>
	public override void HeroAnimChanged(HeroAnimationViewModel arg1)
	{
		OnUpdateUI(arg1);
		if (arg1 == null)
		{
			if (_heroViewBase != null)
			{
				uFrame.MVVM.Views.ViewBase.SetActive(_heroViewBase.gameObject, false);
			}

			return;
		}
		
		if (_heroViewBase == null)
		{
			_heroViewBase = uFrame.MVVM.Views.ViewBase.InitView(
				this,
				goHeroIconBasePrefab,
				arg1,
				UnityEngine.Vector3.zero,
				UnityEngine.Vector3.one,
				transHeroAnim,
				true);
                
			_heroIconView = (HeroIconView) _heroViewBase;
		}
		else
		{
			uFrame.MVVM.Views.ViewBase.SetActive(_heroViewBase.gameObject.transform, true);
			_heroIconView.ExecuteOnInitHeroIcon();
		}
		
		// Both panels follow the same rule, so they stay visible only for the player's own heroes.
		Utilities.SetActive(goPanelButtons, arg1.DataType == HeroIconDataType.UserHero);
		Utilities.SetActive(goPanelEquips, arg1.DataType == HeroIconDataType.UserHero);
	}

	/// <summary>
	/// The level and all four stats become empty strings when the view model carries no user hero.
	/// The name, nickname, description and attack-type label are written only when it has one, so
	/// otherwise they keep their previous text.
	/// </summary>
	private void OnUpdateUI(HeroAnimationViewModel heroAnimation)
	{
		if (heroAnimation == null)
		{
			return;
		}

		UserHero userHero = heroAnimation.Hero;

		string level =  userHero == null ? string.Empty : userHero.Level.ToString();
        string maxLevel = userHero == null ? string.Empty : userHero.MaxLevel.ToString();
        string strAttack = userHero == null ? string.Empty : heroAnimation.Attack.ToString();
        string strDefence = userHero == null ? string.Empty : heroAnimation.Defence.ToString();
        string strHp = userHero == null ? string.Empty : heroAnimation.HP.ToString();
        string strSpeed = userHero == null ? string.Empty : heroAnimation.Speed.ToString();
		
		if (userHero != null)
		{
			Utilities.SetText(this.txtNameHero, userHero.HeroBaseAttr.Name);
			Utilities.SetText(this.txtNickNameHero, userHero.HeroBaseAttr.NickName);
			Utilities.SetText(this.txtDescription, userHero.HeroBaseAttr.Description);
			bool isMagicAttack = heroAnimation.Hero.Master.SubType == HeroSubType.Magic;
			uFrame.MVVM.Views.ViewBase.SetText(txtTypeAttack,isMagicAttack ? Localize.Get("ATK_MAGIC_TEXT") : Localize.Get("ATK_TEXT"));
		}
		
        // The current level is drawn larger than the max level; for example, level 12 of 60
        // becomes "<size=30>12</size>/60".
        string format = "<size=30>{0}</size>/{1}";
		Utilities.SetText(this.txtLevel, new object[] { level, maxLevel}, format);
        uFrame.MVVM.Views.ViewBase.SetText(txtAttack, strAttack, "{0}");
        uFrame.MVVM.Views.ViewBase.SetText(txtDefence, strDefence, "{0}");
        uFrame.MVVM.Views.ViewBase.SetText(txtHP, strHp, "{0}");
        uFrame.MVVM.Views.ViewBase.SetText(txtSpeed, strSpeed, "{0}");

		if (sldExpbar != null)
		{
			sldExpbar.value = heroAnimation == null ? 0f : heroAnimation.PercentExp;
		}
	}


	/// <summary>
	/// Same lookup as in the hero list view: an empty or missing list, or an unlisted type, gives
	/// null, and each listed type reads a fixed position.
	/// </summary>
	private UnityEngine.Sprite GetSpriteTypeHero(HeroType type)
	{
		if (heroTypeList == null || heroTypeList.Count == 0)
		{
			return null;
		}

		switch (type)
		{
			case HeroType.Attack:
				return this.heroTypeList[0];
			case HeroType.Balanced:
				return this.heroTypeList[1];
			case HeroType.Defence:
				return this.heroTypeList[2];
			case HeroType.Magic:
				return this.heroTypeList[3];
			case HeroType.Support:
				return this.heroTypeList[4];
			case HeroType.Rainbow:
				return this.heroTypeList[5];
			default:
				return null;
		}
	}

	public override void CharacterVoiceChanged(string arg1)
	{
		base.CharacterVoiceChanged(arg1);
        // The voice credit text is built from the localized format with the changed value inserted
        // as its only argument.
        Utilities.SetText(this.txtCharacterVoice, string.Format(Localize.Get("PopupHeroDetail_CV_Format"), arg1));
	}

	/// <summary>
	/// The command carries the opposite of the argument, so `OnLockHero(true)` sends `IsLock =
	/// false` and `OnLockHero(false)` sends `IsLock = true`.
	/// </summary>
	public void OnLockHero(bool isLock)
	{
		LockHeroCommand cmd = new LockHeroCommand();
		cmd.IsLock = !isLock;
		PopupHeroDetail.Execute(cmd);
	}

	public override void IsLockButtonChanged(bool arg1)
	{
		base.IsLockButtonChanged(arg1);
		if (btnLock == null || btnUnlock == null)
		{
			return;
		}

		// When `arg1` is true, `btnLock` is shown and `btnUnlock` is hidden, and the reverse when
		// it is false; nothing changes if either button is unassigned.
		uFrame.MVVM.Views.ViewBase.SetActive(btnLock.gameObject, arg1);
		uFrame.MVVM.Views.ViewBase.SetActive(btnUnlock.gameObject, !arg1);
	}
	
	/// <summary>
	/// Does nothing without a user hero; otherwise it sends the hero master's description in a
	/// `ShowDescriptionCommand`.
	/// </summary>
	public void OnShowDescription()
	{
		if (this.PopupHeroDetail.UserHero == null)
		{
			return;
		}

		ShowDescriptionCommand cmd = new ShowDescriptionCommand();
		cmd.Description = this.PopupHeroDetail.UserHero.Master.Description;
		this.PopupHeroDetail.Execute(cmd);
	}

}
