/*
 * Subsystem loader whose Load only calls the base Load, which is empty.
 */
using uFrame.Kernel;

public class MailBoxSubSystemLoader : MailBoxSubSystemLoaderBase
{
	public override void Load ()
	{
		base.Load ();
	}
}
