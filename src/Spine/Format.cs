/*
 * Seven pixel formats numbered 0 to 6, so Alpha is the default value.
 */
namespace Spine
{
	public enum Format
	{
		Alpha,
		Intensity,
		LuminanceAlpha,
		RGB565,
		RGBA4444,
		RGB888,
		RGBA8888
	}
}
