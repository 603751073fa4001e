/*
 * Concrete loader whose Load only calls the base class's empty Load.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;

public class AnimationSubSystemLoader : AnimationSubSystemLoaderBase
{
	public override void Load()
	{
		base.Load();
	}
}
