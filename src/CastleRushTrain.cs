/*
 * Drives one stage train icon: its name label, a lit and blinking state or a greyed one, and a
 * move-out tween. Start records the train's resting position, which MoveOut offsets from and
 * Restore returns to.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CastleRushTrain : MonoBehaviour
{
    private const float MoveTime = 1.0f;

    public GameObject TrainObj;
    public Image Train;
    public Image Light;
    public Text NameNormal;
    public TMPro.TextMeshProUGUI NameActive;
    public ObjectSwitcher NameSwitcher;

    private Vector3 _originalPosition;
    private Runner _blink;

    // Use this for initialization
    void Start()
    {
        _originalPosition = TrainObj.transform.localPosition;
    }

    void OnDestroy()
    {
        StopBlink();
    }

    public void SetStageName(string stageName, bool active)
    {
        NameNormal.text = NameActive.text = stageName;
        NameSwitcher.Switch(active ? "NameActive" : "NameNormal");
    }

    public void Active(bool active)
    {
        // Any earlier blink is stopped first, so repeated calls do not stack blink runners.
        StopBlink();

        Light.enabled = active;
        // Inactive trains are tinted half grey.
        Train.color = active ? Color.white : new Color(0.5f, 0.5f, 0.5f);

        if (active)
        {
            _blink = this.UpdateInterval(0.4f, Blink);
        }
    }

    private void StopBlink()
    {
        if (_blink != null)
        {
            _blink.Stop();
        }
    }

    private void Blink()
    {
        Light.enabled = !Light.enabled;
    }

    public List<Tweener> MoveOut(System.Action onSuccess)
    {
        var tweeners = new List<Tweener>();
        // Both tweens last MoveTime, one second. The train grows to 1.3 times its size while
        // sliding 70 units below its resting position, and onSuccess fires when the slide
        // completes.
        var t1 = TrainObj.transform.DOScale(1.3f * Vector3.one, MoveTime);
		var t2 = TrainObj.transform.DOLocalMove(_originalPosition + new Vector3(0f, -70), MoveTime).OnComplete(delegate()
		{
			if (onSuccess != null) onSuccess();
		});
        tweeners.Add(t1);
        tweeners.Add(t2);
        return tweeners;
    }

    public void Restore()
    {
        TrainObj.transform.localPosition = _originalPosition;
        // Scale is reset to one rather than to a stored value.
        TrainObj.transform.localScale = Vector3.one;
    }
}
