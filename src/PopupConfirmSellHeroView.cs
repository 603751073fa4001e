public partial class PopupConfirmSellHeroView : PopupConfirmSellHeroViewBase
{
	[UnityEngine.Header("UI for popup sell")]
	public UnityEngine.UI.Text txtGold;
	public UnityEngine.UI.Text txtTopaz;
	
    [UnityEngine.TooltipAttribute("Custom Prafab of HeroIcon in sell hero")]
    public UnityEngine.GameObject goHeroIconPrefab;
	
	/// <summary>
	/// Writes the price as plain decimal text into the gold label, with no formatting or
	/// localization.
	/// </summary>
	public override void PriceChanged(decimal arg1)
	{
		uFrame.MVVM.Views.ViewBase.SetText(this.txtGold,arg1.ToString());
		return;
	}

	/// <summary>
	/// Each hero in the sell list is built from `goHeroIconPrefab`, so that prefab must be
	/// assigned.
	/// </summary>
	public override uFrame.MVVM.Views.ViewBase SellHeroListCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		return this.InstantiateView(this.goHeroIconPrefab, viewModel);
	}
	
	public override void SellHeroListAdded(uFrame.MVVM.Views.ViewBase view)
	{
	}
	
	public override void SellHeroListRemoved(uFrame.MVVM.Views.ViewBase view)
	{
		UnityEngine.Object.Destroy(view.gameObject);
	}
	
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
    /// <summary>
    /// Showing the popup sets the sell-hero confirmation tutorial trigger.
    /// </summary>
    public override void AfterShow()
	{
		base.AfterShow();
		TutorialTriggers.Set(TutorialTrigger.ShowSellHeroConfirm);
	}

    /// <summary>
    /// Topaz is shown the same way as the price, as plain decimal text in its own label.
    /// </summary>
    public override void TopazChanged(decimal arg1)
	{
		base.TopazChanged(arg1);
		
        uFrame.MVVM.Views.ViewBase.SetText(this.txtTopaz, arg1.ToString());
	}
}
