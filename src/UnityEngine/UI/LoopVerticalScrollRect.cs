/*
 * Vertical variant of LoopScrollRect. It measures items by height and maps scroll offsets onto the
 * y axis. On each pass, UpdateItems decides whether to add or remove an item at the bottom and at
 * the top of the content. Awake sets directionSign to -1 and logs an error when the content's
 * GridLayoutGroup is not constrained to a fixed column count.
 */
namespace UnityEngine.UI
{
    [DisallowMultipleComponent, AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        protected override float GetSize(RectTransform item)
        {
            // An item's extent includes the spacing, and with a grid every row uses the cell
            // height. For example, spacing 10 and cell height 90 give 100.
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
        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }
        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Awake()
        {
            base.Awake();
            directionSign = -1;
            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }


        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // With y pointing up, min.y is the bottom edge. An item is appended when the view's
            // bottom comes within 1 unit of the content's bottom. Content is trimmed from the end
            // only once more than threshold of it hangs below the view.
            if (viewBounds.min.y < contentBounds.min.y + 1)
            {
                float size = NewItemAtEnd();
                if (size > 0)
                {
                    // When an added item is larger than threshold, threshold becomes 1.1 times its
                    // size, so the item just added cannot be deleted on the next pass. For
                    // example, a 100-tall item raises threshold to 110.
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

            // The top edge is checked on its own, so one call can change both ends of the content.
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
    }
}
