/*
 * Switches its own game object off whenever it becomes enabled.
 */
using UnityEngine;

public class DisableOnProduct : MonoBehaviour {
	void OnEnable() {
    this.gameObject.SetActive(false);
	}
}
