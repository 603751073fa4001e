// Stand-in of the Unity engine: LayoutElement, which overrides the sizes asked for by the other
// layout elements of its object (a negative value overrides nothing).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour, ILayoutElement
    {
        public virtual float minHeight { get; set; } = -1;
        public virtual float preferredHeight { get; set; } = -1;
        public virtual int layoutPriority { get; set; } = 1;
    }
}
