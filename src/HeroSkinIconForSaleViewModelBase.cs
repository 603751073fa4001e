/*
 * Passes Bind, FillCommands and FillProperties straight on to HeroSkinIconViewModel's chain and
 * adds no members, so the sale icon exposes exactly the plain skin icon's properties and commands.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class HeroSkinIconForSaleViewModelBase : HeroSkinIconViewModel
{
		public HeroSkinIconForSaleViewModelBase(string id) : base(id)
		{

		}
		
		public override void Bind()
		{
				base.Bind();
				
		}
		
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
				base.FillCommands(list);
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
				base.FillProperties(list);
		}
}
