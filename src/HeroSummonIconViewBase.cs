/*
 * Base view for a summon icon: Bind ties the icon's click and unclick commands and its
 * LeaderHelper info property to empty virtual handlers for subclasses to override, and
 * HeroSummonIcon casts the attached view model to HeroSummonIconViewModel.
 */
using Core.MVVM;

/// <summary>
/// auto generated code, don't edit manual
/// </summary>
public class HeroSummonIconViewBase : ViewBase
{
	#region VIEWMODEL
	
	public HeroSummonIconViewModel HeroSummonIcon { get { return (HeroSummonIconViewModel)_viewModel;} }
	#endregion
	
	#region BIND
	
	public override void Bind()
	{
		base.Bind();

        this.BindCommandExecuted<OnClickHeroSummonIconCommand>				(HeroSummonIcon.OnClickHeroSummonIconCommand, OnClickHeroSummonIconExecuted);
		// The icon info arrives as a LeaderHelper, the same type the campaign input uses for its
		// helper.
		this.BindProperty<LeaderHelper>(HeroSummonIcon.IconInfoProperty, IconInfoChanged);
		this.BindCommandExecuted<OnUnClickHeroSummonIconCommand>				(HeroSummonIcon.OnUnClickHeroSummonIconCommand, OnUnClickHeroSummonIconExecuted);
	}

	public virtual void OnClickHeroSummonIconExecuted(OnClickHeroSummonIconCommand command){}
	public virtual void IconInfoChanged(LeaderHelper arg1){}
	public virtual void OnUnClickHeroSummonIconExecuted(OnUnClickHeroSummonIconCommand command){}
	#endregion

}
