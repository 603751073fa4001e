using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the opening cut scenes one after another (each a prefab of the downloaded resources); a
/// tap goes on to the next, and after the last one the completion callback runs once. Skip hands
/// over to OnSkipAction.
/// </summary>
public class CutScene : MonoBehaviour
{
    public Transform Content;

    public Action OnSkipAction { get; set; }

    private Queue<long> _cuts;
    private Action _onComplete;
    private GameObject _current;

    public void LoadScene(Queue<long> cuts, Action onComplete)
    {
        _cuts = cuts;
        _onComplete = onComplete;
        OnClickNext();
    }

    public void OnClickNext()
    {
        if (_current != null)
        {
            Destroy(_current);
            _current = null;
        }

        if (_cuts == null || _cuts.Count == 0)
        {
            var onComplete = _onComplete;
            _onComplete = null;
            if (onComplete != null)
            {
                onComplete();
            }
            return;
        }

        AssetManager.Instance.LoadPrefab(_cuts.Dequeue(), prefab =>
        {
            if (prefab != null && this != null)
            {
                _current = Instantiate(prefab, Content != null ? Content : transform);
            }
        });
    }

    public void OnClickSkip()
    {
        _onComplete = null;
        if (OnSkipAction != null)
        {
            OnSkipAction();
        }
    }
}
