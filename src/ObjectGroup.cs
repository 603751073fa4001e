/*
 * Switches between named groups of GameObjects, so that only the objects of the selected group are
 * shown. Start applies defaultGroup when one is set.
 */
using UnityEngine;
using System;


public class ObjectGroup : MonoBehaviour
{

    [Serializable]
    public class Group
    {
        public string name;
        public GameObject[] listObject;

        /// <summary>
        /// Null entries are skipped, and objects already in the wanted state are left alone.
        /// </summary>
        public void Active(bool active)
        {
            if(listObject != null)
            {
                foreach(GameObject o in listObject)
                {
                    if(o != null && o.activeSelf != active)
                    {
                        o.SetActive(active);
                    }
                }
            }
        }
    }

    public Group[] listGroup;
    public string defaultGroup;

    void Start()
    {
        if(!string.IsNullOrEmpty(defaultGroup))
        {
            Switch(defaultGroup);
        }
    }

    public void Switch(string groupName)
    {
        // All other groups are turned off before matching ones are turned on. An object listed in
        // both stays active, every group sharing the name activates, and an unknown name hides
        // them all.
        if(listGroup != null)
        {
            foreach (Group group in listGroup)
            {
                if(group != null && group.name != groupName)
                {
                    group.Active(false);
                }
            }
            foreach (Group group in listGroup)
            {
                if (group != null && group.name == groupName)
                {
                    group.Active(true);
                }
            }
        }
    }
}
