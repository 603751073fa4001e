// Stand-in of the Unity engine: the layout interface and LayoutUtility, which reads the sizes the
// layout elements of a RectTransform ask for, as Unity's layout system does.
namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        float minHeight { get; }
        float preferredHeight { get; }
        int layoutPriority { get; }
    }

    public static class LayoutUtility
    {
        public static float GetPreferredHeight(RectTransform rect)
        {
            return Mathf.Max(GetLayoutProperty(rect, e => e.minHeight), GetLayoutProperty(rect, e => e.preferredHeight));
        }

        /// <summary>
        /// The value of the enabled element with the highest priority that sets the property (a
        /// negative value sets nothing); the largest among equals; 0 when none sets it.
        /// </summary>
        static float GetLayoutProperty(RectTransform rect, System.Func<ILayoutElement, float> property)
        {
            if (rect == null) return 0;
            float best = 0;
            int bestPriority = int.MinValue;
            foreach (var c in rect.GetComponents<Component>())
            {
                var e = c as ILayoutElement;
                if (e == null || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                float v = property(e);
                if (v < 0) continue;
                if (e.layoutPriority > bestPriority)
                {
                    best = v;
                    bestPriority = e.layoutPriority;
                }
                else if (e.layoutPriority == bestPriority && v > best)
                {
                    best = v;
                }
            }
            return best;
        }
    }
}
