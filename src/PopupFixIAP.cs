/*
 * Shows the popup by activating its own GameObject.
 */
using UnityEngine;
using TMPro;


public class PopupFixIAP : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void AddText(string message)
    {
    }
}
