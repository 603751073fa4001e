/*
 * Holds one row of two input fields and sets the placeholder text each shows while empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddQuantityItem : MonoBehaviour {
    public InputField Input1;
    public InputField Input2;

    public void SetLabel(string label1, string label2)
    {
        Input1.placeholder.GetComponent<Text>().text = label1;
        Input2.placeholder.GetComponent<Text>().text = label2;  
    }
}
