/*
 * Switches between named tab groups: the chosen group's content is shown and its button disabled,
 * and every other group is hidden. Awake fills empty names from the content object's name and
 * switches to defaultGroup. It also wires each button to switch, passing through the group's
 * CheckCondition gate when one is set. Each Switch raises OnSwitchGroup unless silent, then runs
 * and removes any action registered by OnFirstSwitch for that name. Save stores a name that
 * CheckRestoreSaveGroup later switches to once, with IsRestore set to true for that switch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TabGroup : MonoBehaviour {

    public Action<string> OnSwitchGroup { get; set; }

    public Group[] listGroup;
    public string defaultGroup;
    /// <summary>
    /// Set on every Switch, even when the name matches no group.
    /// </summary>
    public string CurrentGroupName { get; private set; }

    private string saveGroupName;
    /// <summary>
    /// True only during and after a switch made by CheckRestoreSaveGroup. Any other Switch resets
    /// it to false.
    /// </summary>
    private bool isRestore;

    public bool IsRestore
    {
        get { return isRestore; }
    }
    
    /// <summary>
    /// Holds one pending action per group name. A second OnFirstSwitch for the same name replaces
    /// the first.
    /// </summary>
    private readonly Dictionary<string, Action> _firstSwitchDict = new Dictionary<string, Action>();

    [Serializable]
    public class Group
    {
        public string name;
        public Button button;
        public GameObject tabContent;
        public GameObject[] listObject;

        public int index { get; set; }

        /// <summary>
        /// Receives the switch as a continuation. The tab changes only if the gate calls it.
        /// </summary>
        public Action<Action> CheckCondition { get; set; } 

        /// <summary>
        /// The content is never deactivated. It is hidden through a CanvasGroup (alpha 0, no
        /// raycasts, not interactable), so its objects and scripts keep their state between
        /// switches. The active group's button is made non-interactable so it cannot be pressed
        /// again.
        /// </summary>
        public void Active(bool active)
        {
            if (tabContent != null)
            {
                if (!tabContent.activeSelf)
                {
                    tabContent.SetActive(true);
                }
                CanvasGroup canvas = tabContent.GetComponent<CanvasGroup>();
                if (canvas == null)
                {
                    canvas = tabContent.AddComponent<CanvasGroup>();
                }
                canvas.interactable = active;
                canvas.alpha = active ? 1 : 0;
                canvas.blocksRaycasts = active;
            }
            if (listObject != null)
            {
                foreach (var obj in listObject)
                {
                    if (obj != null && obj.activeSelf != active)
                    {
                        obj.SetActive(active);
                    }
                }
            }
            if (button != null)
            {
                button.interactable = !active;
            }
        }
    }

    void Awake()
    {
        // Names are filled in before the default switch, so defaultGroup can name a group by its
        // content object's name.
        UpdateEmptyGroupName();
        SwitchDefaultGroup();
        if (listGroup != null)
        {
            for (int i = 0; i < listGroup.Length; i++)
            {
                Group group = listGroup[i];
                if (group != null && group.button != null)
                {
                    group.index = i;
                    group.button.onClick.AddListener(() =>
                    {
                        // While ButtonCommon.DisableAllButton is set, tab clicks do nothing.
                        if (!ButtonCommon.DisableAllButton)
                        {
                            if (group.CheckCondition != null)
                            {
                                group.CheckCondition(() => Switch(group));
                            }
                            else
                            {
                                Switch(group);
                            }
                        }
                    });
                }
            }
        }
    }

    private void Switch(Group group)
    {
        Switch(group.name);
    }

    public void SwitchSilently(string name)
    {
        Switch(name, false, true);
    }

    public void Switch(string groupName, bool restore = false, bool inSilent = false)
    {
        CurrentGroupName = groupName;
        isRestore = restore;
        if (listGroup != null)
        {
            foreach (Group group in listGroup)
            {
                if (group != null && group.name != groupName)
                {
                    group.Active(false);
                }
            }
            // The chosen group is applied after all others are turned off, so an object listed in
            // both ends up active.
            foreach (Group group in listGroup)
            {
                if (group != null && group.name == groupName)
                {
                    group.Active(true);
                }
            }
            if (!inSilent && OnSwitchGroup != null)
            {
                OnSwitchGroup(groupName);
            }
            if (_firstSwitchDict.ContainsKey(groupName))
            {
                Action action = _firstSwitchDict[groupName];
                // The action is removed before it runs, so it fires only once, even if it switches
                // to the same group again. It also runs on silent switches.
                _firstSwitchDict.Remove(groupName);
                action();
            }
        }
    }

    public void SwitchSaveOrDefaultGroup()
    {
        // Falls back to defaultGroup only when no saved name is pending.
        bool switchSave = CheckRestoreSaveGroup();
        if (!switchSave)
        {
            SwitchDefaultGroup();
        }
    }

    public void SwitchDefaultGroup()
    {
        if (!string.IsNullOrEmpty(defaultGroup))
        {
            Switch(defaultGroup);
        }
    }

    void UpdateEmptyGroupName()
    {
        for (int i = 0; i < listGroup.Length; i++)
        {
            var group = listGroup[i];
            if (string.IsNullOrEmpty(group.name) && group.tabContent != null)
            {
                group.name = group.tabContent.name;
            }
        }
    }

    public void OnFirstSwitch(string groupName, Action action)
    {
        _firstSwitchDict[groupName] = action;
    }

    public void Save(string groupName)
    {
        saveGroupName = groupName;
    }

    public bool CheckRestoreSaveGroup()
    {
        if (!string.IsNullOrEmpty(saveGroupName))
        {
            Switch(saveGroupName, true);
            // Cleared after the switch, so each Save is restored at most once.
            saveGroupName = string.Empty;
            return true;
        }
        return false;
    }

    public void UnSetCondition(string groupName)
    {
        foreach (var group in listGroup)
        {
            // Only the first group with this name is changed.
            if (group.name == groupName)
            {
                group.CheckCondition = null;
                break;
            }
        }
    }

    public void SetCondition(string groupName, Action<Action> action)
    {
        foreach (var group in listGroup)
        {
            if (group.name == groupName)
            {
                group.CheckCondition = action;
                break;
            }
        }
    }
}
