/*
 * Generic input dialog built with chained calls. ShowAndReset clears old fields and sets the
 * title. AddField creates one named row from a prefab, and SetCallbackOk sets the OK handler. OK
 * gathers every row's current text into a name-to-value dictionary for the callback. Both OK and
 * cancel hide the dialog afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Prompter : MonoBehaviour {

	public System.Action<Dictionary<string, string>> CallbackOk;
	public System.Action CallbackCancel;

	public Text LbTitle;

	public GameObject Prefab;
	public Transform Parent;

	/// <summary>
	/// Rows keyed by field name, and each name can appear only once.
	/// </summary>
	private Dictionary<string, PrompterItem> _allchiItems = new Dictionary<string, PrompterItem>();

	public Prompter ShowAndReset(string title)
	{
		Reset();

		LbTitle.text = title;
		gameObject.SetActive(true);

		return this;
	}

	public Prompter Hide()
	{
		gameObject.SetActive(false);

		return this;
	}

	public Prompter Reset()
	{
		// Unity's Destroy is deferred, but the dictionary is cleared at once, so a new field with
		// the same name can be added right away.
		foreach (var pair in _allchiItems)
		{
			if (pair.Value != null && pair.Value.gameObject != null)
			{
				Destroy(pair.Value.gameObject);
			}
		}

		_allchiItems.Clear();

		return this;
	}

	public Prompter AddField(string name, long value)
	{
		return AddField(name, value.ToString());
	}

	public Prompter AddField(string name, string value)
	{
		// A repeated name is logged and ignored, and the first row keeps its value.
		if (!_allchiItems.ContainsKey(name))
		{
			var prompterItem = Instantiate(Prefab);

			var inp = prompterItem.GetComponent<PrompterItem>();
			inp.SetName(name);
			inp.SetValue(value);

			// Rows are parented to Parent after creation, and their scale is reset to one so the
			// parent's scale does not distort them.
			prompterItem.transform.SetParent(Parent.transform);
			prompterItem.transform.localScale = Vector3.one;

			_allchiItems.Add(name, inp);
		}
		else
		{
			Debug.LogError("=))");
		}

		return this;
	}

	public Prompter SetCallbackOk(System.Action<Dictionary<string, string>> callback)
	{
		CallbackOk = callback;

		return this;
	}

	public void OnOk()
	{
		if (CallbackOk != null)
		{
			// Values are read at OK time, so edits made in the input fields are included. For
			// example, AddField("a", 5) returns "5" unless the user changes it.
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (var pair in _allchiItems)
			{
				result.Add(pair.Key, pair.Value.GetValue());
			}

			CallbackOk(result);
		}

		Hide();
	}

	public void OnCancel()
	{
		if (CallbackCancel != null)
		{
			CallbackCancel();
		}

		Hide();
	}
}
