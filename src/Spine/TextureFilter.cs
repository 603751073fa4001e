/*
 * Seven filters numbered 0 to 6: Nearest is the default, and the five MipMap names take 2 to 6.
 */
namespace Spine
{
	public enum TextureFilter
	{
		Nearest,
		Linear,
		MipMap,
		MipMapNearestNearest,
		MipMapLinearNearest,
		MipMapNearestLinear,
		MipMapLinearLinear
	}
}
