/*
 * Every frame it looks for a child named "Dropdown List" and, when one exists, moves that child's
 * Canvas to the "Popup" sorting layer.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropDownChangeCanvas : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
        Transform tran = gameObject.transform.FindChild("Dropdown List");
        if(tran==null)
        {
            return;
        }
        tran.GetComponent<Canvas>().sortingLayerName = "Popup";
        IsChanged = true;
    }
    private bool IsChanged = false;		// Flag
}
