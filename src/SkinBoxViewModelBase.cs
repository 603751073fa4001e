/*
 * Adds a reactive Hero property of type EquipEffectType and an OpenSkinRoom signal on top of
 * HeroBoxContainerViewModel; both are created in Bind, so the Hero wrapper and ExecuteOpenSkinRoom
 * fail if used before Bind runs.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class SkinBoxViewModelBase : HeroBoxContainerViewModel
{
		public SkinBoxViewModelBase(string id) : base(id)
		{

		}
		public virtual P<EquipEffectType> HeroProperty
		{
				get { return _HeroProperty; }
				set { _HeroProperty = value; }
		}
		public virtual EquipEffectType Hero
		{
				get { return HeroProperty.Value; }
				set { HeroProperty.Value = value; }
		}
		public virtual Signal<OpenSkinRoomCommand> OpenSkinRoom
		{
				get { return _OpenSkinRoom; }
				set { _OpenSkinRoom = value; }
		}
		public override void Bind()
		{
				base.Bind();
				OpenSkinRoom = new Signal<OpenSkinRoomCommand>(this);
				_HeroProperty = new P<EquipEffectType>(this, "Hero");
		}
		/// <summary>
		/// Publishes a new, empty OpenSkinRoomCommand to the OpenSkinRoom subscribers.
		/// </summary>
		public virtual void ExecuteOpenSkinRoom() 
		{
				OpenSkinRoom.OnNext(new OpenSkinRoomCommand()
				{
				});
		}
		
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
				base.FillCommands(list);
				list.Add(new ViewModelCommandInfo("OpenSkinRoom", OpenSkinRoom){ ParameterType = typeof(void) });
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
				base.FillProperties(list);
				// Registered with the enum flag set, following the same uFrame flag order used by
				// the other view models here.
				list.Add(new ViewModelPropertyInfo(_HeroProperty, false, false, true, false));
		}
		#region Properties 
		P<EquipEffectType> _HeroProperty;
		#endregion
		#region Fields 
		Signal<OpenSkinRoomCommand> _OpenSkinRoom;
		#endregion
}
