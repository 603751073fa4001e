/*
 * Drives a sort dropdown: a panel of options, a label showing the chosen option, and an arrow that
 * flips between ascending and descending. Choosing an option or flipping the arrow goes through
 * Sort, which updates the label and passes the option's Name and the direction to OnSort. Start
 * picks the first option without raising OnSort. The open panel closes on the next mouse release.
 * Open sets _isOpen one frame late, so Update does not see the release that opened the panel.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class SortHandler : MonoBehaviour
{
    [Serializable]
    public class SortData
    {
        public string Label;
        public string Name;
    }

    public Action<string, SortDirection> OnSort { get; set; }

    public TextMeshProUGUI txtSort;
    public ObjectSwitcher arrowSwitcher;
    public SortDirection sortDirection;
    public GameObject objPanel;
    public List<SortData> listData;
    /// <summary>
    /// Becomes null when a looked-up name has no match. Sort then skips both the label and OnSort,
    /// and later arrow clicks do too, until another option is chosen.
    /// </summary>
    private SortData curData;

    public string defaultSortName;

    /// <summary>
    /// SetOpen sets this one frame after the panel is shown or hidden. Update closes the panel only
    /// while it is true.
    /// </summary>
    private bool _isOpen;

    // Use this for initialization
    void Start ()
	{
        Open(false);
        UpdateArrow();
        if (listData.Count > 0)
        {
            if (string.IsNullOrEmpty(defaultSortName))
            {
                curData = listData[0];
            }
            else
            {
                curData = GetSortData(defaultSortName);
            }
            txtSort.text = curData.Label;
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (_isOpen)
	    {
	        if (Input.GetMouseButtonUp(0))
	        {
	            Open(false);
	        }
	    }
	}

    void OnDisable()
    {
        objPanel.SetActive(false);
        _isOpen = false;
    }

    public void OnClickSort(string name)
    {
        Open(false);
        curData = GetSortData(name);
        Sort();
    }

    private void Sort()
    {
        if (curData != null)
        {
            txtSort.text = curData.Label;
            if (OnSort != null)
            {
                OnSort(curData.Name, sortDirection);
            }
        }
    }

    private SortData GetSortData(string name)
    {
        foreach (var data in listData)
        {
            if (data.Name == name)
            {
                return data;
            }
        }
        return null;
    }

    public void OnClickArrow()
    {
        if (sortDirection == SortDirection.Ascending)
        {
            sortDirection = SortDirection.Descending;
        }
        else
        {
            sortDirection = SortDirection.Ascending;
        }
        UpdateArrow();
        Sort();
    }

    private void UpdateArrow()
    {
        arrowSwitcher.Switch(sortDirection.ToString());
    }

    public void OnOffPanel()
    {
        Open(!objPanel.activeSelf);
    }

    void Open(bool isOpen)
    {
        objPanel.SetActive(isOpen);
        // Coroutines cannot start on an inactive or disabled component. OnDisable resets _isOpen
        // itself for that case.
        if (isActiveAndEnabled)
        {
            StartCoroutine(SetOpen());
        }
    }

    IEnumerator<object> SetOpen()
    {
        yield return null;
        _isOpen = objPanel.activeSelf;
    }
}
