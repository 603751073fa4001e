/*
 * Collects rows of paired inputs in a popup and passes them to a callback. Show resets the grid
 * and adds one row. Add appends more rows using the labels Show stored. Ok hides the popup, then
 * hands the rows on.
 */
using UnityEngine;
using System.Collections.Generic;

public class AddQuantityPopup : MonoBehaviour
{
    public GameObject Grid;
    public AddQuantityItem ItemPrefab;

    private string _label1;
    private string _label2;
    private List<AddQuantityItem> _listItem;
    private System.Action<List<AddQuantityItem>> _onOk;

    public void Show(string label1, string label2, System.Action<List<AddQuantityItem>> onOk)
    {
        // A second Show while the popup is open is ignored, so the current rows and callback are
        // kept.
        if (!gameObject.activeSelf)
        {
            _label1 = label1;
            _label2 = label2;
            _onOk = onOk;

            foreach (Transform child in Grid.transform)
            {
                // Only active children are removed, so inactive objects under Grid survive each
                // reset.
                if (child.gameObject.activeSelf)
                {
                    Destroy(child.gameObject);
                }
            }

            _listItem = new List<AddQuantityItem>();
            Add();

            gameObject.SetActive(true);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Add()
    {
        AddQuantityItem item = Instantiate(ItemPrefab);
        item.transform.SetParent(Grid.transform);
        // SetParent keeps the world transform, so the prefab's local scale is copied back
        // afterwards.
        item.transform.localScale = ItemPrefab.transform.localScale;
        item.gameObject.SetActive(true);

        item.SetLabel(_label1, _label2);
        _listItem.Add(item);
    }

    public void Ok()
    {
        Hide();
        _onOk.Execute(_listItem);
    }
}
