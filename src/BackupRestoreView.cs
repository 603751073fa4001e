/*
 * Lists database backups as selectable rows and lets the user create, filter, restore or delete
 * them through BackupRestoreService. Enabling the view rebuilds the rows from the service and
 * fills the name box with the last backup name. Typing in that box filters the rows by name. Each
 * row's select callback clears every other row's flag, so GetCurrentItem finds at most the clicked
 * row, and restore and delete act on that row.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[ExecuteInEditMode]
public class BackupRestoreView : MonoBehaviour
{
    public Transform Parent;
    public GameObject PrefabItem;
    public InputField InputName;

    public List<BackUpItemHandler> ListItems = new List<BackUpItemHandler>();

    public void OnEnable()
    {
        ReloadData();
        InputName.text = Service<BackupRestoreService>.Instance.LastBackupName;
    }

    public void OnInputNameChange()
    {
        Search(InputName.text);
    }

    public void OnBackupClick()
    {
        // An empty name creates nothing. After a backup the rows are rebuilt so the new one
        // appears.
        if (string.IsNullOrEmpty(InputName.text))
        {
            return;
        }

        Service<BackupRestoreService>.Instance.BackupDb(InputName.text);
        ReloadData();
    }

    public void OnRestoreClick()
    {
        // Acts only when a row is selected; with none selected nothing happens. The selected
        // backup is copied back over "db", then the game quits so its next start opens it.
        BackUpItemHandler item = GetCurrentItem();
        if (item != null)
        {
            Service<BackupRestoreService>.Instance.CopyFolder(Application.persistentDataPath + "/" + item.Data.Name, Application.persistentDataPath + "/db");
            Application.Quit();
        }
    }

    public void OnDeleteClick()
    {
        BackUpItemHandler item = GetCurrentItem();
        if (item != null)
        {
            Service<BackupRestoreService>.Instance.DeleteDb(item.Data.Name);
            // The row is removed from the list as well as destroyed, so later searches and
            // selection skip it.
            ListItems.Remove(item);
            Destroy(item.gameObject);
        }
    }

    public void OnCloseClick()
    {
        HideDialog();
    }

    private BackUpItemHandler GetCurrentItem()
    {
        // Returns the first row flagged Select, or null when no row is flagged.
        foreach (BackUpItemHandler item in ListItems)
        {
            if (item.Select)
            {
                return item;
            }
        }
        return null;
    }

    private void Search(string searchName)
    {
        if (string.IsNullOrEmpty(searchName))
        {
            foreach (BackUpItemHandler item in ListItems)
            {
                item.gameObject.SetActive(true);
            }

            return;
        }

        foreach (BackUpItemHandler item in ListItems)
        {
            item.gameObject.SetActive(IsStringMatch(item.Data.Name, searchName));
        }
    }

    /// <summary>
    /// Matches without regard to case, in either direction. Name "Save1" matches query "save", and
    /// name "a" matches query "backup" because the query contains it.
    /// </summary>
    private bool IsStringMatch(string str1, string str2)
    {
        var s1 = str1.ToLower();
        var s2 = str2.ToLower();
        return s1.Contains(s2) || s2.Contains(s1);
    }

    private void ReloadData()
    {
        //Destroy old item
        foreach (BackUpItemHandler item in ListItems)
        {
            // In play mode Destroy is deferred to frame end, so old rows stay visible until then.
            if (Application.isPlaying)
            {
                Destroy(item.gameObject);
            }
            else
            {
                // Outside play mode, as in the editor under ExecuteInEditMode, rows are removed at
                // once.
                DestroyImmediate(item.gameObject);
            }
        }
        ListItems.Clear();

        var pack = Service<BackupRestoreService>.Instance.GetBackUpAll();
        foreach (BackUpItem data in pack.Items)
        {
            GameObject go = Instantiate(PrefabItem);

            go.transform.SetParent(Parent);
            go.transform.localPosition = Vector3.zero;
            // Position and scale are reset after parenting, so each row sits at the parent's
            // origin at unit size.
            go.transform.localScale = Vector3.one;

            BackUpItemHandler itemHandler = go.GetComponent<BackUpItemHandler>();
            itemHandler.Data = data;
            itemHandler.Select = false;
            itemHandler.SelectCallback = delegate (BackUpItemHandler otmp)
            {
                foreach (BackUpItemHandler item in ListItems)
                {
                    // Only the clicked row ends up selected, which gives single selection across
                    // the list.
                    item.Select = item == otmp;
                }
            };

            ListItems.Add(itemHandler);
        }
    }

    public void ShowDialog()
    {
        gameObject.SetActive(true);
    }

    public void HideDialog()
    {
        gameObject.SetActive(false);
    }

}
