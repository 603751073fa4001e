/*
 * Reactive state of the skin room screen: the displayed hero animation, a flag that shows the
 * custom panel, and two icon collections, plus init and close signals. Bind creates all of them,
 * replacing earlier instances, and the Hero and IsShowCustomPanel wrappers read through the
 * properties, so they need Bind first. The two Execute overloads are picked by argument type and
 * forward the given command to the matching signal, while FillCommands and FillProperties expose
 * the same objects by name.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class SkinRoomViewModelBase : ViewModel
{
		public SkinRoomViewModelBase(string id) : base(id)
		{

		}
		public virtual P<HeroAnimationViewModel> HeroProperty
		{
				get { return _HeroProperty; }
				set { _HeroProperty = value; }
		}
		public virtual P<bool> IsShowCustomPanelProperty
		{
				get { return _IsShowCustomPanelProperty; }
				set { _IsShowCustomPanelProperty = value; }
		}
		public virtual HeroAnimationViewModel Hero
		{
				get { return HeroProperty.Value; }
				set { HeroProperty.Value = value; }
		}
		public virtual bool IsShowCustomPanel
		{
				get { return IsShowCustomPanelProperty.Value; }
				set { IsShowCustomPanelProperty.Value = value; }
		}
		/// <summary>
		/// Exposed without a value wrapper, so callers add and remove icons on the collection
		/// itself; it is null until Bind.
		/// </summary>
		public virtual ModelCollection<HeroSkinIconViewModel> HeroSkinIcons
		{
				get { return _HeroSkinIcons; }
				set { _HeroSkinIcons = value; }
		}
		public virtual ModelCollection<HeroSkinIconViewModel> CustomSkinIcons
		{
				get { return _CustomSkinIcons; }
				set { _CustomSkinIcons = value; }
		}
		public virtual Signal<InitCommonModelCommand> InitCommonModel
		{
				get { return _InitCommonModel; }
				set { _InitCommonModel = value; }
		}
		public virtual Signal<CloseCommonModelCommand> CloseCommonModel
		{
				get { return _CloseCommonModel; }
				set { _CloseCommonModel = value; }
		}
		public override void Bind()
		{
				base.Bind();
				InitCommonModel = new Signal<InitCommonModelCommand>(this);
				CloseCommonModel = new Signal<CloseCommonModelCommand>(this);
				_HeroProperty = new P<HeroAnimationViewModel>(this, "Hero");
				_IsShowCustomPanelProperty = new P<bool>(this, "IsShowCustomPanel");
				// Both collections hold HeroSkinIconViewModel, so the sale subtype
				// HeroSkinIconForSaleViewModel can be placed in them as well.
				_HeroSkinIcons = new ModelCollection<HeroSkinIconViewModel>(this, "HeroSkinIcons");
				_CustomSkinIcons = new ModelCollection<HeroSkinIconViewModel>(this, "CustomSkinIcons");
		}
		/// <summary>
		/// Forwards the caller's command unchanged, so any data it carries reaches the
		/// InitCommonModel subscribers.
		/// </summary>
		public virtual void Execute(InitCommonModelCommand argument)
		{
				InitCommonModel.OnNext(argument);
		}
		public virtual void Execute(CloseCommonModelCommand argument)
		{
				CloseCommonModel.OnNext(argument);
		}
		
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
				base.FillCommands(list);
				list.Add(new ViewModelCommandInfo("InitCommonModel", InitCommonModel){ ParameterType = typeof(InitCommonModelCommand) });
				list.Add(new ViewModelCommandInfo("CloseCommonModel", CloseCommonModel){ ParameterType = typeof(CloseCommonModelCommand) });
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
				base.FillProperties(list);
				// Hero is flagged as an element (a nested view model) and the two icon lists as
				// element collections; IsShowCustomPanel is a plain value.
				list.Add(new ViewModelPropertyInfo(_HeroProperty, true, false, false, false));
				list.Add(new ViewModelPropertyInfo(_IsShowCustomPanelProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_HeroSkinIcons, true, true, false, false));
				list.Add(new ViewModelPropertyInfo(_CustomSkinIcons, true, true, false, false));
		}
		#region Properties 
		P<HeroAnimationViewModel> _HeroProperty;
		P<bool> _IsShowCustomPanelProperty;
		ModelCollection<HeroSkinIconViewModel> _HeroSkinIcons;
		ModelCollection<HeroSkinIconViewModel> _CustomSkinIcons;
		#endregion
		#region Fields 
		Signal<InitCommonModelCommand> _InitCommonModel;
		Signal<CloseCommonModelCommand> _CloseCommonModel;
		#endregion
}
