/*
 * Length is 0, so Fixed (1) and Percent (2) are one higher than in PositionMode.
 */
namespace Spine
{
	public enum SpacingMode { Length, Fixed, Percent }
}
