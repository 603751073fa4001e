/*
 * Invokes Callback once a pointer has stayed down on this object for longer than Threshold
 * seconds. Pointer down starts the count and pointer up cancels it.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

using UnityEngine;

public class HoldDownHelper : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
  [HideInInspector]
  public float Threshold = 1;

  [SerializeField]
  public UnityEvent Callback;

  float _countHold    = 0;
  bool  _isHold       = false;

  public void OnPointerDown(PointerEventData eventData)
  {
    _countHold = 0;
    _isHold = true;
  }

  public void OnPointerUp(PointerEventData eventData)
  {
    _countHold = 0;
    _isHold = false;
  }

  public void Update()
  {
    if(_isHold)
    {
      // Unscaled time keeps the hold working while Time.timeScale is zero.
      _countHold += Time.unscaledDeltaTime;

      if(_countHold > Threshold)
      {
        // Clearing _isHold makes each press fire at most once; another pointer down is needed.
        _countHold = 0;
        _isHold = false;
        if (Callback != null)
          Callback.Invoke();
      }
    }
  }

  void Destroy()
  {
    Callback = null;
  }
}
