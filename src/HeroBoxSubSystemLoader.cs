/*
 * Concrete hero box subsystem loader whose Load only runs the base Load.
 */
using uFrame.IOC;
using uFrame.Kernel;
public partial class HeroBoxSubSystemLoader : HeroBoxSubSystemLoaderBase
{
	public override void Load()
	{
		base.Load();
	}
}
