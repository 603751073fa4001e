	/*
	 * Shows the fusion screen's two material heroes as icon views, along with the fusion price and
	 * success rate. When the screen becomes visible it initialises the HeroFusion view-model and
	 * sets the box description; when hidden it destroys both icon GameObjects.
	 * Material1HeroChanged and Material2HeroChanged follow one pattern. The first time a hero
	 * arrives they build an icon from goHeroAnimationPrefab under the slot's transform. After that
	 * they rebind the existing view, and they hide it when the view-model or its hero is null.
	 * ResetDefault hands each filled slot's hero back to the view-model.
	 */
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
    /// Handle event to create hero icon(both normal HeroIconView or BigHeroIcon) for the two fusion materials
    /// </summary>
    public class HeroFusionView : HeroFusionViewBase
    {
        #region member
        /// <summary>
        /// Transform to hold postion of hero animation when it was created
        /// </summary>
        [Tooltip("Transform to hold postion of hero animation when it was created")]
        public Transform transMaterial1Hero;
        public Transform transMaterial2Hero;

        /// <summary>
        /// Hero Skeleton Prefab to clone when ViewModel has created
        /// </summary>
        [Tooltip("Hero Skeleton Prefab to clone when ViewModel has created")]
        public GameObject goHeroAnimationPrefab;
        public GameObject goCustomHeroBoxPrefab;

        /// <summary>
        /// UI to display information(price), see more at wire-frame specification
        /// </summary>
        [Header("UI to show information ")]
        public TextMeshProUGUI txtPrice;
        public Text txtSuccess;

        /// <summary>
        /// Icon view for material slot 1, parented under transMaterial1Hero. It stays null until
        /// Material1HeroChanged first receives a hero.
        /// </summary>
        private ViewBase _mat1ViewBase;
        /// <summary>
        /// Icon view for material slot 2, parented under transMaterial2Hero and created by
        /// Material2HeroChanged.
        /// </summary>
        private ViewBase _mat2ViewBase;
        #endregion

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void VisibleChanged(bool arg1)
        {
            base.VisibleChanged(arg1);
            if(arg1)
            {
                // Model initialisation runs on every show, before the description for the fusion
                // tab is set.
                HeroFusion.ExecuteInitModel();
                HeroFusion.ExecuteOnChangBoxDescription(Localize.Get("SPECT_FUSION_TAB"));
            }
            else
            {
                // Hiding destroys the icon GameObjects rather than only deactivating them.
                OnUnloadAnim(_mat1ViewBase);
                OnUnloadAnim(_mat2ViewBase);
            }
        }

        public void OnWebView()
        {
            Service<NewsService>.Instance.OpenWebPage(Service<MasterSettingService>.Instance.SettingCommon.PageHeroFusion);
        }

        public void ResetDefault()
        {
            // Each slot is reset only when its hero data carries a view-model. Slot 1 goes back
            // through the base-hero reset and slot 2 through the material-hero reset.
            if (HeroFusion.Material1Hero != null && HeroFusion.Material1Hero.Data.ViewModel != null)
            {
                HeroFusion.ExecuteOnResetBaseHero(HeroFusion.Material1Hero.Data.ViewModel);
            }
            if (HeroFusion.Material2Hero != null && HeroFusion.Material2Hero.Data.ViewModel != null)
            {
                HeroFusion.ExecuteOnResetMaterialHero(HeroFusion.Material2Hero.Data.ViewModel);
            }
        }

        public override void Material2HeroChanged(HeroIconViewModel arg1)
        {
            // A view-model without a hero is treated like no view-model: the existing icon, if
            // any, is hidden rather than destroyed.
            if (arg1 != null && arg1.Hero != null)
            {
                // first time
                if (_mat2ViewBase == null)
                {
                    // Zero local position and unit scale make the clone sit exactly on the slot
                    // anchor, whatever the prefab's own transform is.
                    _mat2ViewBase = InstantiateView(goHeroAnimationPrefab, arg1);
                    var go = _mat2ViewBase.gameObject;
                    go.SetActive(true);
                    go.transform.SetParent(transMaterial2Hero);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
                else
                {
                    // Reuse path: re-show the icon, push the new view-model and hero into it, then
                    // re-run icon initialisation so it redraws.
                    ViewBase.SetActive(_mat2ViewBase.gameObject, true);
                    ((HeroIconView)_mat2ViewBase).ViewModelObject = arg1;
                    ((HeroIconView)_mat2ViewBase).HeroIcon.Hero = arg1.Hero;
                    ((HeroIconView)_mat2ViewBase).HeroIcon.ExecuteOnInitHeroIcon();
                }
            }
            else if (_mat2ViewBase != null)
            {
                ViewBase.SetActive(_mat2ViewBase.gameObject, false);
            }
        }

        public override void Material1HeroChanged(HeroIconViewModel arg1)
        {
            if (arg1 != null && arg1.Hero != null)
            {
                // first time
                if (_mat1ViewBase == null)
                {
                    _mat1ViewBase = InstantiateView(goHeroAnimationPrefab, arg1);
                    var go = _mat1ViewBase.gameObject;
                    go.SetActive(true);
                    go.transform.SetParent(transMaterial1Hero);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
                else
                {
                    ViewBase.SetActive(_mat1ViewBase.gameObject, true);
                    ((HeroIconView)_mat1ViewBase).ViewModelObject = arg1;
                    ((HeroIconView)_mat1ViewBase).HeroIcon.Hero = arg1.Hero;
                    ((HeroIconView)_mat1ViewBase).HeroIcon.ExecuteOnInitHeroIcon();
                }
            }
            else if (_mat1ViewBase != null)
            {
                ViewBase.SetActive(_mat1ViewBase.gameObject, false);
            }
        }

        public override void PriceChanged(decimal arg1)
        {
            // The price is shown as its plain decimal string, with no localized format.
            Utilities.SetText(txtPrice, arg1.ToString(), "{0}");
        }

        public override void SuccessRateChanged(float arg1)
        {
            // The rate is converted to text before the localized percent format is applied.
            SetText(txtSuccess, arg1.ToString(), Localize.Get("PERCENT_FORMAT"));
        }

        /// <summary>
        /// Unload animation created from UI on Backward Animation, or when close ui
        /// </summary>
        private void OnUnloadAnim(ViewBase viewBase)
        {
            if (viewBase != null)
            {
                Destroy(viewBase.gameObject);
                viewBase = null;
            }
        }
    }
