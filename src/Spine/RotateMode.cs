/*
 * Three rotate modes: Tangent 0, Chain 1 and ChainScale 2, so Tangent is the default.
 */
namespace Spine
{
	public enum RotateMode { Tangent, Chain, ChainScale }
}
