/*
 * Command to fade in a parallax layer; it carries no data.
 */
using Core.MVVM;

public class FadeInLayerParalaxCommand : ICommand
{
}
