/*
 * Base class for scroll-list cells. Each IScrollItemView hook is an empty virtual method and the
 * delegate is stored as given, so a cell overrides only what it needs, as the category cells do
 * with ScrollCellContent.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ScrollItem : MonoBehaviour, IScrollItemView
{
    IItemDelegate _delegate;
    public virtual IItemDelegate Delegate
    {
        get
        {
            return _delegate;
        }

        set
        {
            _delegate = value;
        }
    }

    public virtual void CreateGameObjectDone(IItemDelegate itemDelegate = null)
    {

    }

    public virtual void SetActiveGameObjectDone(bool isActive, IItemDelegate itemDelegate = null)
    {

    }



    public virtual void ScrollCellIndex(int idx) 
    {
       
    }

    public virtual void ScrollCellContent(object data)
    {
    }

    public virtual void ScrollCellReturn() {}
}
