/*
 * Row view for one backup entry. Setting Data fills the name and the two date labels. Select turns
 * the highlight object on or off, and OnClick passes this row to SelectCallback so the owner can
 * decide which row is selected.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BackUpItemHandler : MonoBehaviour
{
    public Text LbName;
    public Text LbTimeCreate;
    public Text LbTimeUpdate;

    public GameObject ObjInSelect;

    private BackUpItem _data;

    private bool _isSelect;

    public Action<BackUpItemHandler> SelectCallback;

    public BackUpItem Data
    {
        get { return _data; }
        set
        {
            _data = value;
            LbName.text = _data.Name;
            // CreateTime and UpdateTime are millisecond values that TimeHelper turns into
            // DateTime. Only the date part is shown, in the current culture's short format.
            DateTime time1 = TimeHelper.ConvertMilisecondToDayTime(_data.CreateTime);
            DateTime time2 = TimeHelper.ConvertMilisecondToDayTime(_data.UpdateTime);
            this.LbTimeCreate.text = time1.ToShortDateString();
            this.LbTimeUpdate.text = time2.ToShortDateString();
        }
    }

    public bool Select
    {
        get { return _isSelect; }
        set
        {
            _isSelect = value;
            ObjInSelect.SetActive(value);
        }
    }

    public void OnClick()
    {
        if (SelectCallback != null)
        {
            SelectCallback(this);
        }
    }
}
