/*
 * Leaves Load empty; all controller registration happens in the base class's LoadAsync.
 */
using uFrame.Kernel;

public class SkinSubSystemLoader : SkinSubSystemLoaderBase
{
		public SkinSubSystemLoader()
		{

		}

		public override void Load()
		{
		}
}
