/*
 * Shows a long list of view models as a scrolling grid while keeping only a limited pool of views.
 * _listModels and _listViews run in parallel by index, and null view slots mark models that
 * currently have no view. Null models are padding placed before section headers. AddModel appends
 * models one at a time and creates views until the slot count passes _bufferCount. After that,
 * Update recycles views from one end of the filled window to the other as the content rect
 * scrolls. Sorting, removal and Reset rebind views to their slots, reposition them and recompute
 * the content height.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class ListViewPool : MonoBehaviour
{

    public enum Direction
    {
        TopToBottom = 0,
        BottomToTop = 1
    }

    /// <summary>
    /// Column count; a slot's row is its visible index divided by Colum and its column the
    /// remainder.
    /// </summary>
    public int Colum = 1;
    public Direction Dir;
    public Vector2 Cellsize;
    public Vector2 Space;
    public RectTransform ScrollRect;
    public GameObject ItemTemplate;
    public float MarginTop;
    public float MarginBottom;
    /// <summary>
    /// Raised from SetupOneModel when the slot count reaches _bufferCount exactly.
    /// </summary>
    public Action<ListViewPool> OnShowed;

    /// <summary>
    /// Floor for _visiableRow, so even a short viewport gets a pool of at least Colum × 8 slots.
    /// </summary>
    const int MinVisiableRow = 4;
    IComparer<ViewModel> _myComparer;

    /// <summary>
    /// Parallel to _listViews by index; null entries are padding fillers added before headers.
    /// </summary>
    readonly List<ViewModel> _listModels = new List<ViewModel>();
    readonly List<ViewBase> _listViews = new List<ViewBase>();
    /// <summary>
    /// Header views live outside the pool: they are never recycled and are destroyed only in Reset.
    /// </summary>
    readonly List<ViewBase> _listHeader = new List<ViewBase>();

    RectTransform _myrect;
    bool _isSetUpOk;
    /// <summary>
    /// Number of leading slots that get a real view; padding fillers raise it so they do not use up
    /// room meant for item views.
    /// </summary>
    int _bufferCount;
    int _visiableRow;
    /// <summary>
    /// Row index the recycling loops have caught up to, compared each frame with
    /// _currentCenterItemIndex.
    /// </summary>
    int _lastCenterItemIndex;
    int _currentCenterItemIndex;
    int _firstNotNullItemIndex;
    Coroutine _rebindingCoroutine;

    /// <summary>
    /// Scratch values for UpdateTopToBottom, kept as fields.
    /// </summary>
    float _haftOfView;
    float _deltaView;
    float _yPosition;
    /// <summary>
    /// Bottom-center pivot for BottomToTop; the next one is top-center for TopToBottom.
    /// </summary>
    readonly Vector2 _pivot01 = new Vector2(0.5f, 0);
    readonly Vector2 _pivot02 = new Vector2(0.5f, 1);

    /// <summary>
    /// Padding Width, Height
    /// </summary>
    [SerializeField]
    public Vector2 Padding { get { return Cellsize + Space / 2; } }

    public List<ViewModel> ListModels
    {
        get { return _listModels; }
    }
    public List<ViewBase> ListViews
    {
        get { return _listViews; }
    }

    public void Awake()
    {
        InitFirst();
    }

    [ContextMenu("RebuildSize")]
    public void RebuildSize()
    {
        for (int i = 0; i < _listViews.Count; i++)
        {
            if (i < _listModels.Count)
            {
                var model = _listModels[i];
                var view = _listViews[i];
                if (view != null)
                {
                    SetPosition(view, i);
                }
            }
        }
    }

    [ContextMenu("InitFirst")]
    void InitFirst()
    {
        // A zero height only logs; the row count then falls back to MinVisiableRow.
        if (Math.Abs(ScrollRect.sizeDelta.y) < float.Epsilon)
        {
            Debug.LogError("ScrollRect.Y == 0");
        }
        _visiableRow = (int)(1 + ScrollRect.sizeDelta.y / Padding.y);
        if (_visiableRow < MinVisiableRow)
        {
            _visiableRow = MinVisiableRow;
        }
        if (_visiableRow % 2 != 0)
        {
            _visiableRow++;
        }
        _bufferCount = Colum * 2 * _visiableRow;

        _myrect = GetComponent<RectTransform>();       
        if(Dir == Direction.TopToBottom){
            _myrect.pivot = new Vector2(0, 1);
        } else if (Dir == Direction.BottomToTop){
            _myrect.pivot = new Vector2(0, 0);
        }
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, 0, this.transform.localPosition.z);
    }

    [ContextMenu("FilterRefresh")]
    public void FilterRefresh()
    {
        _listModels.Sort(new VisiableComparer(_myComparer));        
        ReUpdateData();
        UpdateSize();
    }

    [ContextMenu("Reset")]
    public void Reset()
    {
        // Keeps Update idle until a model is added again.
        _isSetUpOk = false;

        foreach (ViewBase item in _listViews)
        {
            if (item != null)
            {
                if(item.gameObject != null)
                {
                    Destroy(item.gameObject);
                }
            }
        }

        foreach (ViewBase item in _listHeader)
        {
            if (item != null)
            {
                if (item.gameObject != null)
                {
                    Destroy(item.gameObject);
                }
            }
        }

        _listModels.Clear();
        _listViews.Clear();
        _listHeader.Clear();
        _lastCenterItemIndex = 0;

        var grid = GetComponent<GridLayoutGroup>();
        if (grid != null)
        {
            Destroy(grid);
        }

        UpdateSize();
        InitFirst();
    }

    public void SetComparer(IComparer<ViewModel> compare)
    {
        _myComparer = compare;
    }
    /// <summary>
    /// Caller-supplied factory that builds a view for a model; the pool then parents, positions and
    /// destroys it.
    /// </summary>
    public delegate ViewBase CreateViewBase(ViewModel viewModel);
    public void SortData(IComparer<ViewModel> compare)
    {
        _myComparer = compare;
        _listModels.Sort(new VisiableComparer(_myComparer));        
        ReUpdateData();
        UpdateSize();
    }

    public void SortDataAsync(IComparer<ViewModel> compare, Action callback)
    {
        _myComparer = compare;
        _listModels.Sort(new VisiableComparer(_myComparer));

        ReUpdateDataAsync(() =>
        {
            UpdateSize();            
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void AddModel(ViewModel data, CreateViewBase createView)
    {
        if (data is ListViewHeaderViewModel)
        {
            if (!(_listModels.LastOrDefault() is ListViewHeaderViewModel))
            {
                var modelCount = _listModels.Count;
                while (modelCount % Colum != 0)
                {
                    modelCount++;
                    AddItem(null, null);
                    _bufferCount++;
                }

                for (int i = 0; i < Colum; i++)
                {
                    AddItem(null, null);
                    _bufferCount++;
                }
            }

            AddSession(data, createView);
        }
        else
        {
            AddItem(data, createView);
        }
    }

    void AddSession(ViewModel data, CreateViewBase createViewbase)
    {
        UpdateSize();

        var obj = createViewbase(data);

        if(obj != null)
        {
            var go = obj.gameObject;
            go.transform.SetParent(this.transform);
            go.transform.localPosition = new Vector3(0,0,0);
            go.transform.localScale = Vector3.one;

            go.SetActive(true);
            SetPosition(obj, _listModels.Count - 1);
        }

        _listHeader.Add(obj);

        _isSetUpOk = true;
    }

    void AddItem(ViewModel data, CreateViewBase createViewbase)
    {
        _listModels.Add(data);
        _listViews.Add(null);
        SetupOneModel(createViewbase);
    }

    public void RemoveListModel(List<ViewModel> list)
    {
        foreach (var viewModel in list)
        {
            if (_listModels.Contains(viewModel))
            {
                _listModels.Remove(viewModel);
            }
        }

        ReUpdateData();

            for (int v = _listViews.Count - 1; v >= 0; v--)
            {

                if (_listViews[v] == null)
                {
                    _listViews.RemoveAt(v);
                    break;
                }
            }      
        UpdateSize();
        ReUpdateData();
    }

    public void RemoveModel(ViewModel data)
    {
        if (_listModels.Contains(data))
        {
            _listModels.Remove(data);

            UpdateSize();
            ReUpdateData();

            for (int v = _listViews.Count - 1; v >= 0; v--)
            {

                if (_listViews[v] == null)
                {
                    _listViews.RemoveAt(v);
                    break;
                }
            }

            ReUpdateData();
        }

        data.Dispose();
    }

    void SetupOneModel(CreateViewBase createViewbase)
    {
        UpdateSize();

        if (_listViews.Count <= _bufferCount)
        {
            var current = _listViews.Count - 1;
            if (current < _listModels.Count)
            {
                var model = _listModels[current];
                ViewBase view;
                // A filler with no factory gets an inactive copy of ItemTemplate named Null, so it
                // still holds a pooled view that can be recycled.
                if (model == null && createViewbase ==  null)
                {
                    GameObject obj = Instantiate(ItemTemplate);
                    view = obj.GetComponent<ViewBase>();
                    obj.transform.SetParent(this.transform);
                    obj.transform.localPosition = new Vector3(0, 0, 0);
                    obj.transform.localScale = Vector3.one;
                    obj.name = "Null";                    
                    obj.SetActive(false);
                    SetPosition(view, current);
                }
                else
                {
                    view = createViewbase(model);
                    var obj = view.gameObject;
                    obj.transform.SetParent(this.transform);
                    obj.transform.localPosition = new Vector3(0, 0, 0);
                    obj.transform.localScale = Vector3.one;
                    obj.SetActive(true);
                    SetPosition(view, current);
                }
                
                _listViews[current] = view;
            }

            // Fires on the exact moment the pool becomes full, not on later additions.
            if(_listViews.Count == _bufferCount)
            {
                if(OnShowed != null)
                {
                    OnShowed(this);
                }
            }
        }

        // Set even when no view was created, so Update recycles once the list outgrows the pool.
        _isSetUpOk = true;
    }

    [ContextMenu("UpdateSize")]
    public void UpdateSize()
    {
        // Only visible models and null fillers take space: rows are that count divided by columns
        // rounded up, e.g. 7 in 3 columns gives 3 rows.
        var vibisableCount = _listModels.Count(x => x == null || x.Visible);

        float row = (int)Math.Ceiling((float)vibisableCount / (float)Colum);
        // 3 rows with Padding.y 105 and margins 20 and 30 give a height of 365.
        float height = Padding.y * row + MarginTop + MarginBottom;

        // _myrect is assigned in InitFirst, so before Awake the size is left unchanged.
        if(_myrect != null)
        {
            _myrect.sizeDelta = new Vector2(_myrect.sizeDelta.x, height);
        }
    }
    [ContextMenu("ReUpdate")]
    void ReUpdateData()
    {
        for (int i = 0; i < _listViews.Count; i++)
        {
            if (i < _listModels.Count)
            {
                var model = _listModels[i];
                var view = _listViews[i];
                if (view != null)
                {
                    if (view.ViewModelObject != model)
                    {
                        view.DisposeBindings();
                    }
                    BindData(model, view);
                    SetPosition(view, i);
                }
            }
        }

        var count = _listViews.Count(viewBase => viewBase != null);
        if (count > _listModels.Count)
        {
            var listToRemove = new List<int>();
            for (var i = 0; i < _listViews.Count; i++)
            {
                if (i >= _listModels.Count)
                {
                    listToRemove.Add(i);
                }
            }
            listToRemove.Reverse();

            foreach (var i in listToRemove)
            {
                var view = _listViews[i];
                _listViews.RemoveAt(i);
                if (view != null)
                {
                    if (view.gameObject != null)
                    {
                        view.ViewModelObject = null;

                        Destroy(view.gameObject);
                    }
                }
            }
        }
    }

    void ReUpdateDataAsync(Action callback)
    {
        if (_rebindingCoroutine != null)
        {
            StopCoroutine(_rebindingCoroutine);
        }

        _rebindingCoroutine = StartCoroutine(ReUpdateDataCorou(callback));
    }

    IEnumerator ReUpdateDataCorou(Action callback)
    {
        for (int i = 0; i < _listViews.Count; i++)
        {
            if (i < _listModels.Count)
            {
                var model = _listModels[i];
                var view = _listViews[i];
                if (view != null)
                {
                    if (view.ViewModelObject != model)
                    {
                        view.DisposeBindings();
                    }
                    BindData(model, view);
                    SetPosition(view, i);
                    yield return null;
                }
            }
        }        

        var count = _listViews.Count(viewBase => viewBase != null);
        if (count > _listModels.Count)
        {
            var listToRemove = new List<int>();
            for (var i = 0; i < _listViews.Count; i++)
            {
                if (i >= _listModels.Count)
                {
                    listToRemove.Add(i);
                }
            }
            listToRemove.Reverse();

            foreach (var i in listToRemove)
            {
                var view = _listViews[i];
                _listViews.RemoveAt(i);
                if (view != null)
                {
                    if(view.gameObject != null)
                    {
                        view.ViewModelObject = null;                        
                        Destroy(view.gameObject);
                    }
                }
            }
        }

        if (callback != null)
        {
            callback();
        }
    }

    public void Update()
    {
        if (_isSetUpOk)
        {
            if (Dir == Direction.TopToBottom) { UpdateTopToBottom(); }
            else if (Dir == Direction.BottomToTop) { UpdateBottomToTop(); }
        }
    }

    private void UpdateBottomToTop()
    {
        float localPosition = (_myrect.localPosition.y + MarginBottom);
        _currentCenterItemIndex = (int) (localPosition / Padding.y);

        while (Math.Abs(_currentCenterItemIndex - _lastCenterItemIndex) != 0)
        {
            if (_currentCenterItemIndex > _lastCenterItemIndex)
            {
                _firstNotNullItemIndex = FirstNotNullObject(_listViews);
                var visibleIndexes = Math.Abs(_currentCenterItemIndex) - _firstNotNullItemIndex / Colum;
                if (visibleIndexes < _visiableRow * 1.5f)
                {
                    for (int i = 0; i < Colum; i++)
                    {
                        MoveDecrease();
                    }
                }
                _lastCenterItemIndex++;
            }
            else
            {
                _firstNotNullItemIndex = FirstNotNullObject(_listViews);
                var visibleIndexes = Math.Abs(_currentCenterItemIndex) - _firstNotNullItemIndex / Colum;

                if (visibleIndexes > _visiableRow * 1.5f)
                {
                    for (int i = 0; i < Colum; i++)
                    {
                        MoveIncrease();
                    }
                }
                _lastCenterItemIndex--;
            }
        }
    }

    private void UpdateTopToBottom()
    {
        _haftOfView = _visiableRow * 0.5f;
        _yPosition = _myrect.localPosition.y - MarginTop;
        _currentCenterItemIndex = (int)(_yPosition / Padding.y);

        while (Math.Abs(_currentCenterItemIndex - _lastCenterItemIndex) != 0)
        {
            if (_currentCenterItemIndex > _lastCenterItemIndex)
            {
                // First not null object index
                _firstNotNullItemIndex = FirstNotNullObject(_listViews);
                // The first pooled index divided by Colum with integer division gives that view's
                // row.
                _deltaView = Math.Abs(_currentCenterItemIndex) - _firstNotNullItemIndex / Colum;
                if (_deltaView > _haftOfView)
                {
                    for (int i = 0; i < Colum; i++)
                    {
                        MoveIncrease();
                    }
                }
                _lastCenterItemIndex++;
            }
            else
            {
                // First not null object index
                _firstNotNullItemIndex = FirstNotNullObject(_listViews);
                _deltaView = Math.Abs(_currentCenterItemIndex) - _firstNotNullItemIndex / Colum;
                if (_deltaView <= _haftOfView)
                {
                    for (int i = 0; i < Colum; i++)
                    {
                        MoveDecrease();
                    }
                }
                _lastCenterItemIndex--;
            }
        }
    }

    void BindData(ViewModel model, ViewBase view)
    {
        if (view != null)
        {
            view.ViewModelObject = model;
            if (model != null)
            {
                view.Identifier = model.Identifier;
            }
            bool canShow = model != null ? model.Visible : false;
            if (view.gameObject.activeSelf != canShow)
            {
                view.gameObject.SetActive(canShow);
            }
        }
    }

    void SetPosition(ViewBase c, int atIndex)
    {
        var _rect = c.GetComponent<RectTransform>();

        Vector2 _defaultpivot = Vector2.zero;
        if(Dir == Direction.TopToBottom){
            _defaultpivot = new Vector2(0, -MarginTop);
        }
        else if(Dir == Direction.BottomToTop){
            _defaultpivot = new Vector2(0, MarginBottom);
        }

        int inVisibleCount = 0;        
        for (int i = 0; i < atIndex; i++)
        {
            if (_listModels[i] != null && _listModels[i].Visible == false)
            {
                inVisibleCount++;
            }
        }
        atIndex -= inVisibleCount;
        int row = atIndex / Colum;
        int col = atIndex % Colum;

        // Columns are centered on the content: with Colum 3, Padding.x 210, Space.x 20 and
        // Cellsize.x 200, column 0 sits at -315 + 20 + 100 = -195 and column 1 at 15.
        var firstItem = -Colum / 2f * Padding.x;
        var startX = firstItem + Space.x + Cellsize.x / 2f;

        var posX = startX + (col * Padding.x);
        Vector2 pos1y = new Vector2(posX, _defaultpivot.y - row * Padding.y);
        Vector2 pos2y = new Vector2(posX, _defaultpivot.y + row * Padding.y);

        // Header views are centered horizontally whatever their column.
        if (c.ViewModelObject is ListViewHeaderViewModel)
        {
            pos1y.x = 0f;
            pos2y.x = 0f;
        }

        if (Dir == Direction.BottomToTop)
        {
            SetAnchorMax(_rect, _pivot01);
            SetAnchorMin(_rect, _pivot01);
            SetPivot(_rect, _pivot01);
            SetAnchor(_rect, pos2y);
        }
        else
        {
            SetAnchorMax(_rect, _pivot02);
            SetAnchorMin(_rect, _pivot02);
            SetPivot(_rect, _pivot02);
            SetAnchor(_rect, pos1y);
        }
    }

    private void SetPivot(RectTransform rect, Vector2 pivot)
    {
        if (!rect.pivot.Vector2Equal(pivot))
        {
            rect.pivot = pivot;
        }
    }
    private void SetAnchor(RectTransform rect, Vector2 anchor)
    {
        if (!rect.anchoredPosition.Vector2Equal(anchor))
        {
            rect.anchoredPosition = anchor;
        }
    }
    private void SetAnchorMin(RectTransform rect, Vector2 anchorMin)
    {
        if (!rect.anchorMin.Vector2Equal(anchorMin))
        {
            rect.anchorMin = anchorMin;
        }
    }
    private void SetAnchorMax(RectTransform rect, Vector2 anchorMax)
    {
        if (!rect.anchorMax.Vector2Equal(anchorMax))
        {
            rect.anchorMax = anchorMax;
        }
    }

    void MoveIncrease()
    {
        var firstNotNullIndex = FirstNotNullObject(_listViews);
        if (firstNotNullIndex == -1) { return; }

        ViewBase moveTarget = _listViews[firstNotNullIndex];

        var lastNotNullIndex = LastNotNullObject(_listViews);

        if (lastNotNullIndex == -1 || lastNotNullIndex == _listModels.Count - 1) { return; }

        lastNotNullIndex++;
        _listViews[firstNotNullIndex] = null;
        BindData(_listModels[lastNotNullIndex], moveTarget);
        _listViews[lastNotNullIndex] = moveTarget;
        SetPosition(moveTarget, lastNotNullIndex);
    }

    void MoveDecrease()
    {
        var firstNotNullIndex = FirstNotNullObject(_listViews);
        if (firstNotNullIndex == -1 || firstNotNullIndex == 0) { return; }
        firstNotNullIndex--;

        var lastNotNullIndex = LastNotNullObject(_listViews);
        if (lastNotNullIndex == -1) { return; }

        ViewBase moveTarget = _listViews[lastNotNullIndex];
        _listViews[lastNotNullIndex] = null;
        BindData(_listModels[firstNotNullIndex], moveTarget);
        _listViews[firstNotNullIndex] = moveTarget;
        SetPosition(moveTarget, firstNotNullIndex);
    }

    int FirstNotNullObject(List<ViewBase> ls)
    {
        for (int i = 0; i < ls.Count; i++)
        {
            if (ls[i] != null) { return i; }
        }
        return -1;
    }

    int LastNotNullObject(List<ViewBase> ls)
    {
        for (int i = ls.Count - 1; i >= 0; i--)
        {
            if (ls[i] != null) { return i; }
        }
        return -1;
    }

    public class VisiableComparer : IComparer<ViewModel>
    {
        public IComparer<ViewModel> DefauComparer;
        public VisiableComparer(IComparer<ViewModel> defaultComparer)
        {
            DefauComparer = defaultComparer;
        }
        public int Compare(ViewModel x, ViewModel y)
        {
            if (x.Visible && !y.Visible)
            {
                return -1;
            }
            else if (!x.Visible && y.Visible)
            {
                return 1;
            }
            else
            {
                if (DefauComparer != null)
                {
                    return DefauComparer.Compare(x, y);
                }

                return 0;
            }
        }
    }
}
