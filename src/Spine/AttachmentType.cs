/*
 * Five attachment kinds, numbered 0 to 4 in declared order, with Region first.
 */
namespace Spine
{
	public enum AttachmentType
	{
		Region, Boundingbox, Mesh, Linkedmesh, Path
	}
}
