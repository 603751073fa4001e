/*
 * Reactive skin icon state for uFrame views: three P<T> properties (icon number, status, name)
 * plus two signals, all created in Bind. The plain SkinIcon, SkinIconStatus and SkinName wrappers
 * read and write through those properties, so Bind must run before any of them is used.
 * FillCommands and FillProperties publish the same objects to the framework by name.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class HeroSkinIconViewModelBase : ViewModel
{
		public HeroSkinIconViewModelBase(string id) : base(id)
		{

		}
		public virtual P<int> SkinIconProperty
		{
				get { return _SkinIconProperty; }
				set { _SkinIconProperty = value; }
		}
		public virtual P<HeroIconStatusType> SkinIconStatusProperty
		{
				get { return _SkinIconStatusProperty; }
				set { _SkinIconStatusProperty = value; }
		}
		public virtual P<string> SkinNameProperty
		{
				get { return _SkinNameProperty; }
				set { _SkinNameProperty = value; }
		}
		public virtual int SkinIcon
		{
				get { return SkinIconProperty.Value; }
				set { SkinIconProperty.Value = value; }
		}
		public virtual HeroIconStatusType SkinIconStatus
		{
				get { return SkinIconStatusProperty.Value; }
				set { SkinIconStatusProperty.Value = value; }
		}
		public virtual string SkinName
		{
				get { return SkinNameProperty.Value; }
				set { SkinNameProperty.Value = value; }
		}
		public virtual Signal<OnClickOnItemCommand> OnClickOnItem
		{
				get { return _OnClickOnItem; }
				set { _OnClickOnItem = value; }
		}
		public virtual Signal<InitHeroSkinIconCommand> InitHeroSkinIcon
		{
				get { return _InitHeroSkinIcon; }
				set { _InitHeroSkinIcon = value; }
		}
		/// <summary>
		/// Calls base.Bind first so inherited members exist; each call builds fresh signals and
		/// properties, so subscriptions made on the previous instances stay attached to objects
		/// this view model no longer holds.
		/// </summary>
		public override void Bind()
		{
				base.Bind();
				OnClickOnItem = new Signal<OnClickOnItemCommand>(this);
				InitHeroSkinIcon = new Signal<InitHeroSkinIconCommand>(this);
				_SkinIconProperty = new P<int>(this, "SkinIcon");
				_SkinIconStatusProperty = new P<HeroIconStatusType>(this, "SkinIconStatus");
				_SkinNameProperty = new P<string>(this, "SkinName");
		}
		/// <summary>
		/// Publishes a new, empty InitHeroSkinIconCommand to the subscribers of InitHeroSkinIcon.
		/// </summary>
		public virtual void ExecuteInitHeroSkinIcon() 
		{
				InitHeroSkinIcon.OnNext(new InitHeroSkinIconCommand()
				{
				});
		}
		/// <summary>
		/// SkinShopController casts cmd.Sender from this signal to HeroSkinIconForSaleViewModel to
		/// learn which icon was clicked.
		/// </summary>
		public virtual void Execute(OnClickOnItemCommand argument)
		{
				OnClickOnItem.OnNext(argument);
		}
		
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
				base.FillCommands(list);
				list.Add(new ViewModelCommandInfo("OnClickOnItem", OnClickOnItem){ ParameterType = typeof(OnClickOnItemCommand) });
				list.Add(new ViewModelCommandInfo("InitHeroSkinIcon", InitHeroSkinIcon){ ParameterType = typeof(void) });
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
				base.FillProperties(list);
				list.Add(new ViewModelPropertyInfo(_SkinIconProperty, false, false, false, false));
				// In uFrame's flag order (element, collection, enum, computed) only the status
				// property is marked as an enum; icon number and name are simple values.
				list.Add(new ViewModelPropertyInfo(_SkinIconStatusProperty, false, false, true, false));
				list.Add(new ViewModelPropertyInfo(_SkinNameProperty, false, false, false, false));
		}
		#region Properties 
		P<int> _SkinIconProperty;
		P<HeroIconStatusType> _SkinIconStatusProperty;
		P<string> _SkinNameProperty;
		#endregion
		#region Fields 
		Signal<OnClickOnItemCommand> _OnClickOnItem;
		Signal<InitHeroSkinIconCommand> _InitHeroSkinIcon;
		#endregion
}
