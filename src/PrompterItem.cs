/*
 * One editable prompt row: a name label and an input field whose text is set and read back as a
 * string.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrompterItem : MonoBehaviour {

	public Text LbName;
	public InputField InpValue;

	public void SetName(string name)
	{
		LbName.text = name;
	}

	public void SetValue(string value)
	{
		InpValue.text = value;
	}

	public string GetValue()
	{
		return InpValue.text;
	}
}
