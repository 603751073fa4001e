/*
 * Contract with a single parameterless Update method that returns nothing.
 */
namespace Spine
{
	public interface IUpdatable
	{
		void Update ();
	}
}
