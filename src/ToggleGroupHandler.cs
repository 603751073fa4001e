/*
 * Start adds a ToggleGroup and links the named toggles into it; Switch turns a toggle on by group
 * name. Switch only sets the matching toggle on, and the ToggleGroup turns the others off.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ToggleGroupHandler : MonoBehaviour {
    [Serializable]
    public class Group
    {
        public string name;
        public Toggle toggle;

        public void Active(bool active)
        {
            if (toggle != null)
            {
                toggle.isOn = active;
            }
        }
    }

    public Group[] listGroup;
    public string defaultGroup;

    // Use this for initialization
    void Start ()
    {
        // This runs before the ToggleGroup and the listeners exist, so the default toggle is set
        // without calling a listener.
        if (!string.IsNullOrEmpty(defaultGroup))
        {
            Switch(defaultGroup);
        }

        if (listGroup != null)
        {
            var toggleGroup = this.gameObject.AddComponent<ToggleGroup>();
            for (int i = 0; i < listGroup.Length; i++)
            {
                Group group = listGroup[i];
                if (group != null && group.toggle != null)
                {
                    group.toggle.group = toggleGroup;
                    // Only a toggle turning on calls Switch. Its isOn is already true at that
                    // point, so Switch sets no new value.
                    group.toggle.onValueChanged.AddListener(isOn =>
                    {
                        if (isOn)
                        {
                            Switch(group.name);
                        }
                    });
                }
            }
        }
    }

    public void Switch(string groupName)
    {
        Debug.Log("Switch: " + groupName);
        if (listGroup != null)
        {
            foreach (var group in listGroup)
            {
                if (group != null && group.name == groupName)
                {
                    group.Active(true);
                }
            }
        }
    }
}
