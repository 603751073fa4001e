/*
 * Fills a scroll cell with a category title and one pooled equipment icon per item.
 * ScrollCellContent casts the cell data to ItemSubCatData and passes its list and title to SetUp.
 * SetUp reuses existing handlers and pulls extra ones from the pool when there are more items. It
 * then links each handler to its item and returns surplus handlers to the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ItemSubCatData
{
    public string categoryTitle;
    public List<EquipIconMiniData> lstItemData = new List<EquipIconMiniData>();
}

public class ScrollCategoryItem1Handler : ScrollItem
{
    public string prefabName;
    public Text lb_categoryTitle;
    public Transform itemParent;
    public List<MasterEquipHandler> lstItemHandler;

    void SetUp(List<EquipIconMiniData> lstItems, string category)
    {
        lb_categoryTitle.text = category;
        string resPath = prefabName;

        if (lstItems.Count > lstItemHandler.Count)
        {
            for (int i = lstItemHandler.Count; i < lstItems.Count; i++)
            {
                GameObject go = ResourceManager.Instance.GetObjectFromPool(resPath);
                go.transform.SetParent(itemParent, false);
                go.gameObject.SetActive(true);
                lstItemHandler.Add(go.GetComponent<MasterEquipHandler>());
            }
        }

        // Links both ways: the handler calls the item's SelectThisEquip, and the item keeps a
        // reference to the handler.
        for (int i = 0; i < lstItems.Count; i++)
        {
            lstItemHandler[i].Setup(lstItems[i].MasterEquip);
            lstItemHandler[i].SelectCallback = lstItems[i].SelectThisEquip;
            lstItems[i].Handler = lstItemHandler[i];
        }

        if (lstItemHandler.Count > 0)
        {
            // Surplus handlers are always taken from index lstItems.Count. For example, with 5
            // handlers and 2 items, the handlers at positions 2, 3 and 4 go back to the pool.
            while (lstItemHandler.Count > lstItems.Count)
            {
                ResourceManager.Instance.ReturnObjectToPool(lstItemHandler[lstItems.Count].gameObject);
                lstItemHandler.RemoveAt(lstItems.Count);
            }
        }
    }

    public override void ScrollCellContent(object data)
    {
        var itemSub = (ItemSubCatData)data;
        SetUp(itemSub.lstItemData, itemSub.categoryTitle);
    }

}
