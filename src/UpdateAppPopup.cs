/*
 * A full-screen app-update prompt. Load creates it hidden under a parent, and Show fills the
 * texts, picks the forced or normal layout, brings it to the front, and closes any open web view.
 * UpdateApp opens the stored schema URL, and Close hides the popup and runs the callback given to
 * Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateAppPopup : MonoBehaviour
{
	//---------------------
	//
	// - Attrs -
	//
	//---------------------
	public Text Title;
	public Text Message;
	public ObjectSwitcher forceUpdateSwitcher;
	private string _actionSchema;
	private System.Action _onClose;

	//---------------------
	//
	// - Public Methods -
	//
	//---------------------
	public void Show(string title, string message, string actionSchema, System.Boolean isForceUpdate, System.Action onClose)
	{
		Title.text = title;
		Message.text = message;
		_actionSchema = actionSchema;

		forceUpdateSwitcher.Switch(isForceUpdate ? "ForceUpdate" : "Normal");

		_onClose = onClose;
		gameObject.SetActive(true);
		// Moves it last among its siblings so that it draws above them.
		gameObject.transform.SetAsLastSibling();

		if (LayerManagerView.Instance != null)
		{
			LayerManagerView.Instance.CloseWebView();
		}
	}

	public void UpdateApp()
	{
		Application.OpenURL(_actionSchema);
	}

	public void Close()
	{
		gameObject.SetActive(false);
		if (_onClose != null)
		{
			_onClose();
		}
	}

	/// <summary>
	/// Returns the popup inactive; nothing is visible until Show is called.
	/// </summary>
	public static UpdateAppPopup Load(GameObject parent)
	{
		// Load prefab from resource
		var prefab = Resources.Load<GameObject>("Prefabs/UpdateAppPopupPrefab");

		// Create and set position
		var updatePopup = Object.Instantiate(prefab);
		updatePopup.SetActive(false);
		updatePopup.transform.SetParent(parent.transform);
		updatePopup.transform.localPosition = Vector3.zero;
		updatePopup.transform.localScale = Vector3.one;

		// Set anchors to fill the full screen
		RectTransform rectTransform = updatePopup.GetComponent<RectTransform>();
		rectTransform.anchorMin = new Vector2(0, 0);
		rectTransform.anchorMax = new Vector2(1, 1);
		// With anchors at 0 and 1 and a zero sizeDelta, the rect matches the parent's size
		// exactly.
		rectTransform.sizeDelta = new Vector2(0, 0);

		return updatePopup.GetComponent<UpdateAppPopup>();
	}
}
