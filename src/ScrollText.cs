/*
 * Scrolling text list that instantiates one Text prefab per string under Parent and tracks the
 * copies so Clear can destroy them. ShowText adds to the existing lines, so Clear must be called
 * first to replace them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScrollText : MonoBehaviour {

	public GameObject PrefabText;

	public Transform Parent;

    private readonly List<GameObject> listText = new List<GameObject>();

	public void Clear()
	{
		foreach(var go in listText)
		{
			// Unity's null check skips entries already destroyed elsewhere.
			if (go != null)
			{
				Destroy(go);
			}
		}

		listText.Clear ();
	}

	public void ShowText(List<string> texts)
	{
		foreach(var text in texts)
		{
			AddText(text);
		}
	}

	public void AddText(string text)
	{
		var go = Instantiate(PrefabText);
		var ui = go.GetComponent<Text>();
		ui.text = text;

		go.transform.SetParent(Parent);
		// Position and scale are reset after parenting so each line takes its placement from
		// Parent, for example from a layout group.
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		listText.Add(go);
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
