// Replacement of the LoopScrollRect plug-in (UnityEngine.UI.LoopScrollRect): a scroll list that keeps
// cells only for the rows in view and reuses them. Cells are copies of `prefab` under `content`; each
// gets the messages ScrollCellIndex (its index) and ScrollCellContent (its element of objectsToFill)
// when it shows an item, and ScrollCellReturn when it goes back to the pool. A cell that is an
// IScrollItemView also hears CreateGameObjectDone and SetActiveGameObjectDone, with the list's
// Delegate. The subclasses (LoopVerticalScrollRect...) decide from the view's and the content's
// bounds when a row is added or removed at either end.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Hears when a cell of the list has made its view model.</summary>
    public interface IItemDelegate
    {
        void CreateViewModelDone(object data);
    }

    /// <summary>A cell that is told when it is made and when it is taken from or put back in the pool.</summary>
    public interface IScrollItemView
    {
        IItemDelegate Delegate { get; set; }

        void CreateGameObjectDone(IItemDelegate itemDelegate = null);

        void SetActiveGameObjectDone(bool isActive, IItemDelegate itemDelegate = null);
    }

    /// <summary>
    /// Unlike the plug-in, which copies ScrollRect and moves its content on drag, scroll wheel,
    /// inertia and scroll bars, this stub has no input handling. The content moves only through
    /// anchoredPosition, when rows are added or removed at the start.
    /// </summary>
    public abstract class LoopScrollRect : UIBehaviour
    {
        public GameObject prefab;
        public RectTransform content;
        public RectTransform viewport;
        public int totalCount;
        public object[] objectsToFill;

        protected GridLayoutGroup m_GridLayout;
        protected float contentSpacing;
        protected int directionSign;
        protected float threshold;
        protected int itemTypeStart;
        protected int itemTypeEnd;

        private readonly List<GameObject> _pool = new List<GameObject>();
        private int _constraintCount = 1;
        private float _contentSize;

        public IItemDelegate Delegate { get; set; }

        protected abstract float GetSize(RectTransform item);

        protected abstract float GetDimension(Vector2 vector);

        protected abstract Vector2 GetVector(float value);

        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        protected override void Awake()
        {
            base.Awake();
            if (content == null)
            {
                return;
            }
            m_GridLayout = content.GetComponent<GridLayoutGroup>();
            if (m_GridLayout != null)
            {
                contentSpacing = GetDimension(m_GridLayout.spacing);
            }
            else
            {
                var layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
                if (layout != null)
                {
                    contentSpacing = layout.spacing;
                }
            }
        }

        /// <summary>Puts every cell back in the pool and empties the list.</summary>
        public void ClearCells()
        {
            ReturnAll();
            totalCount = 0;
            objectsToFill = null;
        }

        /// <summary>Shows the list again from the row of the given item.</summary>
        public void RefillCells(int offset = 0)
        {
            ReturnAll();
            offset = Mathf.Clamp(offset, 0, Mathf.Max(0, totalCount - 1));
            itemTypeStart = itemTypeEnd = offset - offset % _constraintCount;
            Fill();
        }

        /// <summary>Gives the cells in view their items again, after the items changed.</summary>
        public void RefreshCells()
        {
            if (content == null)
            {
                return;
            }
            while (itemTypeEnd > totalCount && itemTypeEnd > itemTypeStart)
            {
                ReturnCell(content.GetChild(content.childCount - 1).gameObject);
                itemTypeEnd--;
            }
            for (int i = itemTypeStart; i < itemTypeEnd; i++)
            {
                ShowItem(content.GetChild(i - itemTypeStart).gameObject, i);
            }
            Fill();
        }

        /// <summary>Lays the items out as a grid of the given columns, cell size, padding and spacing.</summary>
        public void ResetSize(Vector2 itemSize, int columns, int padding, float spacing)
        {
            _constraintCount = Mathf.Max(1, columns);
            if (m_GridLayout != null)
            {
                m_GridLayout.cellSize = itemSize;
                m_GridLayout.spacing = new Vector2(spacing, spacing);
                m_GridLayout.padding = new RectOffset(padding, padding, padding, padding);
                contentSpacing = spacing;
            }
            if (itemTypeEnd > itemTypeStart)
            {
                RefillCells(itemTypeStart);
            }
        }

        protected virtual void LateUpdate()
        {
            Fill();
        }

        protected float NewItemAtStart()
        {
            if (content == null || prefab == null || itemTypeStart <= 0)
            {
                return 0;
            }
            GameObject first = null;
            for (int i = 0; i < _constraintCount && itemTypeStart > 0; i++)
            {
                itemTypeStart--;
                first = TakeCell(itemTypeStart);
                first.transform.SetAsFirstSibling();
            }
            float size = GetSize(first.GetComponent<RectTransform>());
            _contentSize += size;
            content.anchoredPosition += GetVector(-directionSign * size);
            return size;
        }

        protected float NewItemAtEnd()
        {
            if (content == null || prefab == null || itemTypeEnd >= totalCount)
            {
                return 0;
            }
            GameObject first = null;
            int inRow = itemTypeEnd % _constraintCount;
            for (int i = inRow; i < _constraintCount && itemTypeEnd < totalCount; i++)
            {
                GameObject cell = TakeCell(itemTypeEnd);
                cell.transform.SetAsLastSibling();
                first = first ?? cell;
                itemTypeEnd++;
            }
            float size = inRow == 0 ? GetSize(first.GetComponent<RectTransform>()) : 0;
            _contentSize += size;
            return size;
        }

        protected float DeleteItemAtStart()
        {
            if (content == null || itemTypeEnd - itemTypeStart <= _constraintCount)
            {
                return 0;
            }
            float size = GetSize(content.GetChild(0).GetComponent<RectTransform>());
            for (int i = 0; i < _constraintCount; i++)
            {
                ReturnCell(content.GetChild(0).gameObject);
                itemTypeStart++;
            }
            _contentSize -= size;
            content.anchoredPosition += GetVector(directionSign * size);
            return size;
        }

        protected float DeleteItemAtEnd()
        {
            if (content == null || itemTypeEnd - itemTypeStart <= _constraintCount)
            {
                return 0;
            }
            int inRow = (itemTypeEnd - itemTypeStart) % _constraintCount;
            int count = inRow == 0 ? _constraintCount : inRow;
            float size = GetSize(content.GetChild(content.childCount - 1).GetComponent<RectTransform>());
            for (int i = 0; i < count; i++)
            {
                ReturnCell(content.GetChild(content.childCount - 1).gameObject);
                itemTypeEnd--;
            }
            _contentSize -= size;
            return size;
        }

        /// <summary>Adds and removes rows until the view is covered: every item when sizes are unknown.</summary>
        private void Fill()
        {
            if (content == null)
            {
                return;
            }
            // The content bounds come from the summed row sizes kept in _contentSize, not from the
            // laid-out rects of the cells as the plug-in measures them, so layout padding and
            // spacing are not counted here.
            for (int i = 0; i <= 2 * totalCount + 2; i++)
            {
                RectTransform view = viewport != null ? viewport : GetComponent<RectTransform>();
                float viewSize = view == null ? 0 : Mathf.Abs(GetDimension(view.rect.size));
                float scrolled = -directionSign * GetDimension(content.anchoredPosition);
                var contentBounds = new Bounds(GetVector(directionSign * _contentSize / 2), GetVector(_contentSize));
                var viewBounds = new Bounds(GetVector(directionSign * (scrolled + viewSize / 2)), GetVector(viewSize));
                if (!UpdateItems(viewBounds, contentBounds))
                {
                    return;
                }
            }
        }

        private GameObject TakeCell(int index)
        {
            GameObject cell;
            if (_pool.Count > 0)
            {
                cell = _pool[_pool.Count - 1];
                _pool.RemoveAt(_pool.Count - 1);
                cell.transform.SetParent(content, false);
                cell.SetActive(true);
                var view = cell.GetComponent<IScrollItemView>();
                if (view != null)
                {
                    view.SetActiveGameObjectDone(true, Delegate);
                }
            }
            else
            {
                cell = Instantiate(prefab, content, false);
                cell.SetActive(true);
                var view = cell.GetComponent<IScrollItemView>();
                if (view != null)
                {
                    view.CreateGameObjectDone(Delegate);
                }
            }
            ShowItem(cell, index);
            return cell;
        }

        private void ShowItem(GameObject cell, int index)
        {
            cell.SendMessage("ScrollCellIndex", index, SendMessageOptions.DontRequireReceiver);
            if (objectsToFill != null && index < objectsToFill.Length)
            {
                cell.SendMessage("ScrollCellContent", objectsToFill[index], SendMessageOptions.DontRequireReceiver);
            }
        }

        private void ReturnCell(GameObject cell)
        {
            cell.SendMessage("ScrollCellReturn", SendMessageOptions.DontRequireReceiver);
            var view = cell.GetComponent<IScrollItemView>();
            if (view != null)
            {
                view.SetActiveGameObjectDone(false, Delegate);
            }
            cell.SetActive(false);
            cell.transform.SetParent(transform, false);
            _pool.Add(cell);
        }

        private void ReturnAll()
        {
            if (content != null)
            {
                while (itemTypeEnd > itemTypeStart && content.childCount > 0)
                {
                    ReturnCell(content.GetChild(content.childCount - 1).gameObject);
                    itemTypeEnd--;
                }
            }
            itemTypeStart = itemTypeEnd = 0;
            _contentSize = 0;
            if (content != null)
            {
                content.anchoredPosition = Vector2.zero;
            }
        }
    }
}
