/*
 * Four lowercase blend modes numbered 0 to 3, so normal is the default.
 */
using Spine;

namespace Spine
{
	public enum BlendMode
	{
		normal, additive, multiply, screen
	}
}
