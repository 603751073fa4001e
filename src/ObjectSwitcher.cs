/*
 * Shows one GameObject from a list by matching its name and hides the rest, or does the reverse.
 * Awake applies defaultName when one is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectSwitcher : MonoBehaviour
{
	public string defaultName;
	public List<GameObject> listObject = new List<GameObject>();


    void Awake()
    {
        SwitchDefault();
    }

    /// <summary>
    /// 이름이 일치하는 오브젝트만 보이고 나머지는 비활성화시킨다.
    /// </summary>
    public void Switch(string name)
    {
		
        // Hiding runs first, so objects sharing the requested name all end up active. A name that
        // matches nothing hides the whole list.
        foreach (GameObject o in listObject)
        {
            if (o != null && o.name != name)
            {
                o.SetActive(false);
            }
        }
        foreach (GameObject o in listObject)
        {
            if (o != null && o.name.Equals(name))
            {
                o.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 이름이 일치하는 오브젝트만 숨기고 나머지는 활성화시킨다.
    /// </summary>
    public void InvertSwitch(string name)
    {
        // Mirror of Switch: all other objects are shown first, then every object with the name is
        // hidden.
        foreach (GameObject o in listObject)
        {
            if (o != null && o.name != name)
            {
                o.SetActive(true);
            }
        }
        foreach (GameObject o in listObject)
        {
            if (o != null && o.name == name)
            {
                o.SetActive(false);
            }
        }
    }

    //기본 이름의 오브젝트만을 활성화 시킨다.
    public void SwitchDefault()
    {
        if (!string.IsNullOrEmpty(defaultName))
        {
            Switch(defaultName);
        }
    }
}
