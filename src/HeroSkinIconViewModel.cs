/*
 * Adds plain, non-reactive identity fields to the skin icon; setting them notifies no bound view.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class HeroSkinIconViewModel : HeroSkinIconViewModelBase
{
		public HeroSkinIconViewModel(string id) : base(id)
		{

		}

		public long MasterHeroId;
		public long SkinId;
		public MasterHeroSkin MasterHeroSkin;
}
