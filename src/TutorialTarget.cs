/*
 * Holds a Key string and a PointerPosition object, with no behaviour.
 */
using UnityEngine;

public class TutorialTarget : MonoBehaviour
{
    public string Key;
    public GameObject PointerPosition;
}
