/*
 * Keeps a single persistent Unity object that holds the system popups and the loading indicator.
 * The first instance to wake registers itself and survives scene loads, and any later copy is
 * destroyed at once. Each popup is created lazily, on first property access, under its parent
 * object. IsShowingSystemPopup checks only popups that have already been created.
 */
using UnityEngine;
using TMPro;

public class SimpleLayer : MonoBehaviour, ISimpleLayer
{
    public GameObject LoadingParent;
    public GameObject SystemPopupParent;

    /// <summary>
    /// Null until the first SimpleLayer runs Awake, and null again after ForceDestroy.
    /// </summary>
    private static ISimpleLayer _instance;

    private RetryPopupNonUFrame _notifyPopup;
    private ConfirmPopupNonUFrame _confirmPopup;
    private LoadingNonUFrame _loading;
    private UpdateAppPopup _updateAppPopup;

    public static ISimpleLayer Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake ()
    {
	    if (_instance == null)
	    {
	        _instance = this;
	        DontDestroyOnLoad(gameObject);
    	}
        else
        {
            // Immediate destruction keeps a duplicate from taking part in the rest of the frame.
            DestroyImmediate(gameObject);
        }
    }
    public RetryPopupNonUFrame NotifyPopup
    {
        get
        {
            if (_notifyPopup == null)
            {
                // Created on first access under SystemPopupParent and reused afterwards. Unity's
                // overloaded null check also reloads the popup if its object was destroyed.
                _notifyPopup = RetryPopupNonUFrame.Load(this.SystemPopupParent);
            }
            return _notifyPopup;
        }
    }
    public ConfirmPopupNonUFrame ConfirmPopup
    {
        get
        {
            if (_confirmPopup == null)
            {
                _confirmPopup = ConfirmPopupNonUFrame.Load(this.SystemPopupParent);
            }
            return _confirmPopup;
        }
    }
    public LoadingNonUFrame Loading
    {
        get
        {
            if (_loading == null)
            {
                // Loading goes under LoadingParent, the only lazy object not placed under
                // SystemPopupParent.
                _loading = LoadingNonUFrame.Load(LoadingParent);
            }
            return _loading;
        }
    }
    public UpdateAppPopup UpdateAppPopup
    {
        get
        {
            if (_updateAppPopup == null)
            {
                _updateAppPopup = global::UpdateAppPopup.Load(SystemPopupParent);
            }
            return _updateAppPopup;
        }
    }

    /// <summary>
    /// Clears the static reference before destroying the object, so a SimpleLayer created later can
    /// register in Awake.
    /// </summary>
    public void ForceDestroy()
    {
        if (_instance != null)
        {
            _instance = null;
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// Only activeSelf is checked, not activeInHierarchy. The loading indicator is not counted, and
    /// popups never accessed count as not showing.
    /// </summary>
    public bool IsShowingSystemPopup()
    {
        return 
            (_notifyPopup != null && _notifyPopup.gameObject.activeSelf) ||
            (_confirmPopup != null && _confirmPopup.gameObject.activeSelf) ||
            (_updateAppPopup != null && _updateAppPopup.gameObject.activeSelf);
    }
}
