/*
 * Shows localized text on the Text or TextMeshProUGUI component on the same object, looked up by
 * Key, and keeps it current by registering UpdateLanguage as a Localize callback in Awake and
 * removing it in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LocalizeText : MonoBehaviour
{
    public string Key;
    private Text _lable;
    private TextMeshProUGUI _tmp;

    public void Awake()
    {
        CheckLabel();
        UpdateLanguage();
        AddCallback();
    }
    public void OnDestroy()
    {
        RemoveCallback();
    }

    [ContextMenu("Update Language")]
    public void UpdateLanguage()
    {
        if (string.IsNullOrEmpty(Key))
        {
            return;
        }

        // If both components are present, only the legacy Text is written. An empty Key leaves the
        // existing text untouched.
        if(_lable !=  null)
        {
            this._lable.text = Localize.Get(Key);
        }
        else if (_tmp != null)
        {
            this._tmp.text = Localize.Get(Key);
        }
    }

    void RemoveCallback()
    {
        Localize.RemoveCallback(this.UpdateLanguage);
    }

    void AddCallback()
    {
        Localize.AddCallback(this.UpdateLanguage);
    }

    void CheckLabel()
    {
        if (_lable == null)
        {
            _lable = GetComponent<Text>();
        }

        if(_tmp == null)
        {
            _tmp = GetComponent<TextMeshProUGUI>();
        }
    }
}
