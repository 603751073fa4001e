/*
 * Two empty command types that carry no data; only their type tells them apart.
 */
using uFrame.MVVM.ViewModels;

public class InitHeroSkinIconCommand : ViewModelCommand
{
		public InitHeroSkinIconCommand()
		{

		}
}

public class OpenSkinRoomCommand : ViewModelCommand
{
		public OpenSkinRoomCommand()
		{

		}
}
