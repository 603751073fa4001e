    /*
     * Drives the hero strengthen screen, which has a base hero icon, up to five material icons, an
     * exp gauge and side-by-side old and new attribute panels. Showing the screen clears
     * IsConfirmed, starts the strengthen tutorial if it is unfinished, initialises the HeroLevelUp
     * view-model and hides the attribute group. AfterShow then loads the hero box unless that
     * tutorial is playing. Choosing a base hero fills the gauge and both panels from the same
     * hero. Each material add or remove recomputes the gauge and the new panel by comparing
     * NewUserHero with OldUserHero. Hiding discards an unconfirmed ResultAfterLevelUp and destroys
     * the base icon.
     */
    using System;


	using uFrame.MVVM;
	using uFrame.MVVM.Views;
	using uFrame.MVVM.ViewModels;
	using uFrame.Kernel;
	using uFrame.Attributes;
    using uFrame.IOC;

    using TMPro;

	using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Handle event to create hero icon(both normal HeroIconView or BigHeroIcon) and can switch between 2 tab
    /// </summary>
    /// <example>
    /// On Database
    /// Click hero in inventory
    /// In expand equip ui, click button Strengthgen to show ui Promote
    /// Click back button on left bottom, it will return expand equip-> promote
    /// </example>
    public class HeroLevelUpView : HeroLevelUpViewBase
    {
        #region member

        /// <summary>
		/// Transform to hold postion of hero animation when it was created
		/// </summary>
		[Tooltip("Transform to hold postion of hero animation when it was created")]
		public Transform transBaseHero;

        /// <summary>
        /// Hero Skeleton Prefab to clone when ViewModel has created(for base hero)
        /// </summary>
        [Tooltip("Hero Skeleton Prefab to clone when ViewModel has created(for base hero)")]
        public GameObject goHeroIconBasePrefab;

		/// <summary>
		/// Hero HeroIcon Prefab to clone when ViewModel has created(for 5 slot)
		/// </summary>
		[Tooltip("Hero HeroIcon Prefab to clone when ViewModel has created(for 5 slot)")]
		public GameObject goHeroIconPrefab;
		
		/// <summary>
		/// Gameobject contain UI of attribute
		/// </summary>
		[Tooltip("Gameobject contain UI of attribute")]
		public GameObject goHeroAttributeGroup;

        /// <summary>
        /// Component to handle fill exp on gauge
        /// </summary>
        [Header("Component to handle fill exp on gauge")]
        public TextMeshProUGUI txtPrice;
        public TextMeshProUGUI txtLevel;
        public TextMeshProUGUI txtNextLevel;
        public TextMeshProUGUI txtPercent;
        public TextMeshProUGUI txtExp;
        
        /// <summary>
        /// Component to handle fill exp on gauge
        /// </summary>
        [Tooltip("Component to handle fill exp on gauge")]
        public ExpProgressbar expProgressbar;

        /// <summary>
        /// Textfield to display attribute of hero
        /// </summary>
        [Header("Textfield to display attribute of hero")]
        public Text txtOldLevel;
        public Text txtNewLevel;
        public Text txtOldHP;
        public Text txtNewHP;
        public Text txtOldAttack;
        public Text txtNewAttack;
        public Text txtOldDefence;
        public Text txtNewDefence;
        public Text txtOldSpeed;
        public Text txtNewSpeed;
        public Text txtHeroName;

        /// <summary>
        /// Component to handle switch between 2 tabs
        /// </summary>
        [Header("")]
        [Tooltip("Component to handle switch between 2 tabs")]
        public ComboTab mainComboTab;

        /// <summary>
        /// Base hero icon view under transBaseHero. It is null until BaseHeroChanged first gets a
        /// hero, and null again after OnUnloadAnim.
        /// </summary>
        private ViewBase _baseHero;
        /// <summary>
        /// Parallel to viewBaseIcons: the icon in viewBaseIcons[i] is parented under
        /// transIconSlots[i], so both arrays need the same length.
        /// </summary>
        public Transform[] transIconSlots = new Transform[5];
        /// <summary>
        /// Material icons are kept in list order with no gaps; MaterialListOnRemove shifts later
        /// entries left to keep it that way.
        /// </summary>
        public ViewBase[] viewBaseIcons = new ViewBase[5];
        #endregion

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        //On refresh, call before visibility
        public override void AfterBind()
        {
            base.AfterBind();
            // Both attribute panels start blank until a base hero is chosen.
            OnUpdateOldHeroAttribute(null);
            OnUpdateNewHeroAttribute(null);
        }


        public override void VisibleChanged(bool arg1)
        {
            base.VisibleChanged(arg1);
            if(arg1)
            {
                // Reset on each show, so that a visit closed without confirmation can be detected
                // when the screen hides.
                HeroLevelUp.IsConfirmed = false;

                Service<TutorialService>.Instance.ExecuteIfNotFinished(TutorialDefine.Strengthen);
                HeroLevelUp.ExecuteInitModel();
                // The attribute group stays hidden until OnSetBaseHeroExecuted receives a hero.
                ViewBase.SetActive(goHeroAttributeGroup, false);
            }
            else
            {
                // Unless the level-up was confirmed while the screen was open, the pending result
                // is dropped when it closes.
                if (!HeroLevelUp.IsConfirmed)
                {
                    HeroLevelUp.ResultAfterLevelUp = null;
                }
                OnUnloadAnim();
            }
        }

        public override void AfterShow()
        {
            base.AfterShow();
            if(HeroLevelUp.HeroBox != null)
            {
                var isPlayingTutorial = Service<TutorialService>.Instance.IsTutorialStrengthen();
                // While the strengthen tutorial is playing, the hero box is not loaded and no
                // waiting popup is opened.
                if (!isPlayingTutorial)
                {
                    HeroLevelUp.HeroBox.ExecuteOnLoadHero();
                    uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
                }
            }

            // The tutorial is told about the show whether or not a hero box exists.
            Service<TutorialService>.Instance.NotifyShow(TutorialTrigger.ShowStrengthenScreen);
        }

        /// <summary>
        /// Create HeroIcon or BigHeroIcon after ViewModel created(allow to change HeroIcon style by XML)
        /// </summary>
        public override void BaseHeroChanged(HeroIconViewModel arg1)
        {
            // A null view-model hides the icon but keeps it for reuse.
            if (arg1 == null)
            {
                if (_baseHero != null)
                {
                    ViewBase.SetActive(_baseHero.gameObject, false);
                }
            }
            else
            {
                // first time
                if (_baseHero == null)
                {
                    _baseHero = InstantiateView(goHeroIconBasePrefab, arg1);
                    var go = _baseHero.gameObject;
                    go.SetActive(true);
                    go.transform.SetParent(transBaseHero);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
                
                // This also runs right after creation, so a new view gets its hero pushed and its
                // icon initialisation run as well.
                if (_baseHero != null)
                {
                    ViewBase.SetActive(_baseHero.gameObject, true);
                    ((HeroIconView)_baseHero).ViewModelObject = arg1;
                    ((HeroIconView)_baseHero).HeroIcon.Hero = arg1.Hero;
                    ((HeroIconView)_baseHero).HeroIcon.ExecuteOnInitHeroIcon();
                }
                
            }
        }

        public override void SuccessRateChanged(float arg1)
        {

        }
        public override void PriceChanged(decimal arg1)
        {
            // The price is shown as its plain decimal string with the bare {0} format.
            Utilities.SetText(txtPrice, arg1.ToString(), "{0}");
        }

        public override void NewUserHeroChanged(UserHero arg1)
        {

        }

        public override void OldUserHeroChanged(UserHero arg1)
        {

        }

        public void OnWebView()
        {
            Service<NewsService>.Instance.OpenWebPage(Service<MasterSettingService>.Instance.SettingCommon.PageHeroLevelUp);
        }

        public void ResetDefault()
        {
            // Both the icon view-model and the hero data are set back to Normal status before the
            // base hero is cleared. The null argument is the case OnSetBaseHeroExecuted handles by
            // blanking the screen.
            if (HeroLevelUp.BaseHero != null)
            {
                if(HeroLevelUp.BaseHero.Data.ViewModel != null)
                {
                    HeroLevelUp.BaseHero.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
                }
                HeroLevelUp.BaseHero.Data.IconStatus = HeroIconStatusType.Normal;
                HeroLevelUp.ExecuteOnSetBaseHero(null);
            }
        }

        public override void OnSetBaseHeroExecuted(OnSetBaseHeroCommand command)
        {
            if (command.Argument != null)
            {
                ViewBase.SetActive(goHeroAttributeGroup, true);
                var userhero = command.Argument.Hero;

                // Gauge fill is Exp divided by CurrentExpLevel. It stays 0 when CurrentExpLevel is
                // not positive, which avoids dividing by zero; for example, Exp 300 of 1200 gives
                // 0.25.
                float befExp = userhero.CurrentExpLevel;
                float afterExp = 0;
                if(befExp > 0)
                {
                    afterExp = userhero.Exp / (float)userhero.CurrentExpLevel;
                }

                expProgressbar.OnSetValue(afterExp);
                // The #,# pattern with invariant culture groups thousands with commas, so 12345
                // becomes 12,345; a value of 0 yields an empty string.
                string n_Exp = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:#,#}", userhero.Exp);
                string n_Gauge = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:#,#}", userhero.CurrentExpLevel);
                Utilities.SetText(txtLevel, userhero.Level, Localize.Get("ICON_LEVEL_FORMAT"));
                Utilities.SetText(txtNextLevel, userhero.Level,Localize.Get("ICON_LEVEL_FORMAT"));
                Utilities.SetText(txtExp, new object[] { n_Exp,n_Gauge }, Localize.Get("DEVISION_FORMAT"));
                SetText(txtHeroName, userhero.HeroBaseAttr.Name);
                // The old and new panels show the same hero until a material change updates the
                // projection.
                OnUpdateOldHeroAttribute(userhero);
                OnUpdateNewHeroAttribute(userhero);
            }
            else
            {
                // Clearing path: hide the attributes and base icon, empty the gauge and all texts,
                // and destroy every material icon.
                ViewBase.SetActive(goHeroAttributeGroup, false);
                if (_baseHero != null)
                {                    
                    ViewBase.SetActive(_baseHero.gameObject, false);
                }
                expProgressbar.Reset();
                expProgressbar.OnSetValue(0);
                Utilities.SetText(txtLevel, string.Empty, "{0}");
                Utilities.SetText(txtNextLevel, string.Empty,"{0}");
                Utilities.SetText(txtExp, string.Empty, "{0}");
                SetText(txtHeroName, string.Empty);
                OnUpdateOldHeroAttribute(null);
                OnUpdateNewHeroAttribute(null);

                foreach (var view in viewBaseIcons)
                {
                    if(view != null)
                    {
                        Destroy(view.gameObject);
                    }
                }
            }

        }

        /// <summary>
        /// Material icons are built by MaterialListOnAdd into fixed slots; this factory returns no
        /// view.
        /// </summary>
        public override ViewBase MaterialListCreateView(ViewModel viewModel)
        {
            return null;
        }

        public override void MaterialListAdded(ViewBase view)
        {

        }

        public override void MaterialListRemoved(ViewBase view)
        {

        }

        public override void MaterialListOnAdd(HeroIconViewModel arg1)
        {
            base.MaterialListOnAdd(arg1);
            // The slot follows the hero's position in MaterialList, so that position must be a
            // valid index into transIconSlots and viewBaseIcons.
            var index = HeroLevelUp.MaterialList.IndexOf(arg1);
            var newHeroView = InitView(this, goHeroIconPrefab, arg1, Vector3.zero,
                    Vector3.one, transIconSlots[index]);
            viewBaseIcons[index] = newHeroView;
        }

        public override void MaterialListOnRemove(HeroIconViewModel arg1)
        {
            base.MaterialListOnRemove(arg1);

            // This stays -1 when no icon matches, and then the shifting loop below does not run.
            int indexRemoveIcon = -1;
            for (int i = 0;i < viewBaseIcons.Length;i++)
            {
                var hv = (HeroIconView)viewBaseIcons[i];
                // Icons are matched by hero Id, not by view-model reference.
                if (hv != null && hv.HeroIcon != null && hv.HeroIcon.Hero.Id == arg1.Hero.Id)
                {
                    indexRemoveIcon = i;
                    break;
                }
            }
            if(indexRemoveIcon >= 0)
            {
                Destroy(viewBaseIcons[indexRemoveIcon].gameObject);
            }

            // Closes the gap: each later icon moves one slot left and is re-parented to that
            // slot's anchor, and the last slot is set to null. For example, with icons in slots 0
            // to 3, removing slot 1 moves 2 to 1 and 3 to 2, leaving slot 3 empty.
            for (int i = indexRemoveIcon;i >= 0 && i < viewBaseIcons.Length - 1;i++)
            {
                viewBaseIcons[i] = viewBaseIcons[i + 1];
                viewBaseIcons[i + 1] = null;
                if (viewBaseIcons[i] != null)
                {
                    viewBaseIcons[i].transform.SetParent(transIconSlots[i]);
                    viewBaseIcons[i].transform.localPosition = Vector3.zero;
                }
            }
        }

		public override void OnBaseTabExecuted(OnBaseTabCommand command)
		{
            // The base tab shows the strengthen base description and activates tab 0; the material
            // tab below uses tab 1.
            HeroLevelUp.ExecuteOnChangBoxDescription(Localize.Get("SPECT_STRENGTHEN_BASE_TAB"));
            mainComboTab.OnActiveTabAt(0);
		}

        public override void OnMaterialTabExecuted(OnMaterialTabCommand command)
		{
            HeroLevelUp.ExecuteOnChangBoxDescription(Localize.Get("SPECT_STRENGTHEN_MATERIAL_TAB"));
            mainComboTab.OnActiveTabAt(1);
        }


        /// <summary>
        /// New values are passed as numbers while the old panel converts them with ToString; both
        /// use the plain {0} format, and a null hero blanks every field.
        /// </summary>
        private void OnUpdateNewHeroAttribute(UserHero userhero)
        {
            if(userhero != null)
            {
                SetText(txtNewLevel, "Lv." + userhero.Level, "{0}");
                SetText(txtNewHP, userhero.HeathPoint, "{0}");
                SetText(txtNewAttack, userhero.PhysicAttack, "{0}");
                SetText(txtNewDefence, userhero.Defence, "{0}");
                SetText(txtNewSpeed, userhero.Speed, "{0}");
            }
            else
            {
                SetText(txtNewLevel, string.Empty, "{0}");
                SetText(txtNewHP, string.Empty, "{0}");
                SetText(txtNewAttack, string.Empty, "{0}");
                SetText(txtNewDefence, string.Empty, "{0}");
                SetText(txtNewSpeed, string.Empty, "{0}");
            }
        }

        private void OnUpdateOldHeroAttribute(UserHero userhero)
        {
            if (userhero != null)
            {
                SetText(txtOldLevel, "Lv." + userhero.Level.ToString(), "{0}");
                SetText(txtOldHP, userhero.HeathPoint.ToString(), "{0}");
                SetText(txtOldAttack, userhero.PhysicAttack.ToString(), "{0}");
                SetText(txtOldDefence, userhero.Defence.ToString(), "{0}");
                SetText(txtOldSpeed, userhero.Speed.ToString(), "{0}");
            }
            else
            {
                SetText(txtOldLevel, string.Empty, "{0}");
                SetText(txtOldHP, string.Empty, "{0}");
                SetText(txtOldAttack, string.Empty, "{0}");
                SetText(txtOldDefence, string.Empty, "{0}");
                SetText(txtOldSpeed, string.Empty, "{0}");
            }
        }

        private void OnUpdateExpBar(UserHero newUserHero, UserHero oldUserHero)
        {
            if(newUserHero != null && oldUserHero != null)
            {
                // levelCount is how many levels separate the projected hero from the current one.
                // isNegative holds 1 when the new level is higher and -1 otherwise; levels 4 and 6
                // give 2 and 1.
                int levelCount = Mathf.Abs(newUserHero.Level - oldUserHero.Level);
                int isNegative = newUserHero.Level > oldUserHero.Level ? 1 : -1;
                if(levelCount == 0)
                {
                    // At the same level the direction comes from Exp instead, and equal Exp gives
                    // -1.
                    isNegative = newUserHero.Exp > oldUserHero.Exp ? 1 : -1;
                }
                float befExp = oldUserHero.CurrentExpLevel;
                float afterExp = newUserHero.CurrentExpLevel;
                float befGauge = 0;
                float afterGauge = 0;
                long n_Exp = 0;
                long n_Gauge = 0;
                // Each gauge is Exp over CurrentExpLevel, kept at 0 when that level's requirement
                // is not positive.
                if (befExp > 0)
                {
                    befGauge = oldUserHero.Exp / (float)oldUserHero.CurrentExpLevel;
                }
                if (afterExp > 0)
                {
                    afterGauge = newUserHero.Exp / (float)newUserHero.CurrentExpLevel;
                }
                // A hero that can still be strengthened shows its own exp and requirement.
                if (newUserHero.CanStrengthen)
                {
                    n_Exp = newUserHero.Exp;
                    n_Gauge = newUserHero.CurrentExpLevel;
                }
                else
                {
                    // Otherwise the text shows the previous level's requirement over itself and
                    // the gauge ends full. A one-level step is then animated as no level change.
                    n_Exp = n_Gauge = newUserHero.GetCurrentExpLevel(newUserHero.Level - 1);
                    afterGauge = 1;
                    if(levelCount == 1)
                    {
                        levelCount = 0;
                    }
                }

                expProgressbar.OnProgressbar(befGauge, afterGauge, levelCount, isNegative);
                string t_Exp = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:#,#}", n_Exp);
                string t_Gauge = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:#,#}", n_Gauge);
                // txtLevel shows the base hero's current level, and txtNextLevel shows the
                // projected one.
                Utilities.SetText(txtLevel, HeroLevelUp.BaseHero.Hero.Level, Localize.Get("ICON_LEVEL_FORMAT"));
                Utilities.SetText(txtNextLevel, newUserHero.Level, Localize.Get("ICON_LEVEL_FORMAT"));
                Utilities.SetText(txtExp, new object[] { t_Exp, t_Gauge},Localize.Get("DEVISION_FORMAT"));
            }
            // This runs even when a hero is missing, so a null projection blanks the new panel.
            OnUpdateNewHeroAttribute(newUserHero);
        }



        /// <summary>
		/// Unload animation created from UI on Backward Animation, or when close ui
		/// </summary>
		private void OnUnloadAnim()
        {
            if (_baseHero != null)
            {
                Destroy(_baseHero.gameObject);
                // Setting the field to null lets the next BaseHeroChanged build a fresh icon.
                _baseHero = null;
            }
        }

        public override void OnAddMaterialExecuted(OnAddMaterialCommand command)
        {
            // Adding and removing materials both recompute the gauge and new attributes from the
            // same two heroes.
            OnUpdateExpBar(HeroLevelUp.NewUserHero, HeroLevelUp.OldUserHero);
        }

        public override void OnRemoveMaterialExecuted(OnRemoveMaterialCommand command)
        {
            OnUpdateExpBar(HeroLevelUp.NewUserHero, HeroLevelUp.OldUserHero);
        }

        public override void OnLoadBaseAnimationExecuted(OnLoadBaseAnimationCommand command)
        {
            
        }

        public override void OnLoadMaterialAnimationExecuted(OnLoadMaterialAnimationCommand command)
        {
            
        }

        public override void OnLoadBaseHeroIconExecuted(OnLoadBaseHeroIconCommand command)
        {
            base.OnLoadBaseHeroIconExecuted(command);
        }
    }
