/*
 * Drives one hero category tab: Setup shows the category name and clears the highlight, and a
 * click turns the highlight on before calling SelectThisCategory with this handler.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CategoryItemHandler : MonoBehaviour
{
    public System.Action<CategoryItemHandler> SelectThisCategory;

    public MasterHeroCategory Category;
    public Text LbName;
    public GameObject ObjInSelect;
    public GameObject Badge;

    public bool IsActive
    {
        get { return ObjInSelect.activeSelf; }
        set { ObjInSelect.SetActive(value); }
    }

    public void Setup(MasterHeroCategory cat)
    {
        Category = cat;
        LbName.text = cat.Name;

        ObjInSelect.SetActive(false);
    }

    public void SetBadge(bool hasBadge)
    {
        if (Badge != null)
        {
            Badge.SetActive(hasBadge);
        }
    }

    public void OnClickSelect()
    {
        // The handler only turns its own highlight on; only Setup or setting IsActive to false
        // clears it.
        IsActive = true;
        if (SelectThisCategory != null)
        {
            SelectThisCategory(this);
        }
    }
}
