// Stand-in of the Unity engine: LayoutElement, which overrides the sizes asked for by the other
// layout elements of its object (a negative value overrides nothing).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour, ILayoutElement
    {
        [SerializeField] float m_MinHeight = -1;
        [SerializeField] float m_PreferredHeight = -1;
        [SerializeField] int m_LayoutPriority = 1;

        public virtual float minHeight
        {
            get { return m_MinHeight; }
            set { m_MinHeight = value; }
        }

        public virtual float preferredHeight
        {
            get { return m_PreferredHeight; }
            set { m_PreferredHeight = value; }
        }

        public virtual int layoutPriority
        {
            get { return m_LayoutPriority; }
            set { m_LayoutPriority = value; }
        }
    }
}
