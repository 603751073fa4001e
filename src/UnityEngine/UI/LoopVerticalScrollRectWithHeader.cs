/*
 * A second vertical LoopScrollRect with the same sizing, axis mapping and add/remove rules as
 * LoopVerticalScrollRect. The difference is that Awake only sets directionSign to -1 and does not
 * check the content's GridLayoutGroup constraint.
 */
namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    public class LoopVerticalScrollRectWithHeader : LoopScrollRect
    {
        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override float GetSize(RectTransform item)
        {
            // Spacing is added to each item's height, or to the cell height when a grid is used.
            // For example, spacing 8 and a preferred height of 42 give 50.
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }
            return size;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // min.y is the bottom edge. An item is appended when the view reaches within 1 unit of
            // the content's bottom, and removed from the end when more than threshold of content
            // hangs below the view.
            if (viewBounds.min.y < contentBounds.min.y + 1)
            {
                float size = NewItemAtEnd();
                if (size > 0)
                {
                    // Threshold grows to 1.1 times any larger added item, for example 220 for a
                    // 200-tall one, which keeps a fresh item from being removed straight away.
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;
                    }
                    changed = true;
                }
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                float size = DeleteItemAtEnd();
                if (size > 0)
                {
                    changed = true;
                }
            }

            // The top edge mirrors the bottom, adding before the first item or removing it, and it
            // can change in the same call.
            if (viewBounds.max.y > contentBounds.max.y - 1)
            {
                float size = NewItemAtStart();
                if (size > 0)
                {
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;
                    }
                    changed = true;
                }
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                float size = DeleteItemAtStart();
                if (size > 0)
                {
                    changed = true;
                }
            }

            return changed;
        }

        protected override void Awake()
        {
            base.Awake();
            directionSign = -1;
        }
    }
}
