/*
 * Command to fade out a parallax layer; it carries no data.
 */
using Core.MVVM;

public class FadeOutLayerParalaxCommand : ICommand
{
}
