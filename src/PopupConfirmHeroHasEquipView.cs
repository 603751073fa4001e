public partial class PopupConfirmHeroHasEquipView : PopupConfirmHeroHasEquipViewBase
{
    public UnityEngine.GameObject goHeroIconPrefab;
	public PopupConfirmHeroHasEquipView()
	{
		
	}

	/// <summary>
	/// Uses the custom icon prefab when one is assigned and otherwise falls back to the default
	/// view instantiation for that view model.
	/// </summary>
	public override uFrame.MVVM.Views.ViewBase HeroIconsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		if (goHeroIconPrefab != null)
		{
			return this.InstantiateView(goHeroIconPrefab, viewModel);	
		}
		
		return this.InstantiateView(viewModel);
	}
	
	public override void HeroIconsAdded(uFrame.MVVM.Views.ViewBase view)
	{
	}
	
	/// <summary>
	/// Removing a hero icon from the collection destroys its game object.
	/// </summary>
	public override void HeroIconsRemoved(uFrame.MVVM.Views.ViewBase view)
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
}
