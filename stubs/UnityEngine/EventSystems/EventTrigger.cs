// Stand-in of the Unity engine: EventTrigger. The game only holds one; its entries come from scene
// data, which the stand-in has none of.
namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour
    {
    }
}
