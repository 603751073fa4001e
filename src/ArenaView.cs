using System.Collections.Generic;
using uFrame.MVVM.Views;
using UnityEngine;

/// <summary>
/// The arena screen: its model is loaded each time it shows and its countdown and loads stop when
/// it closes; each player of its list gets a row, and the user's own standing its info view.
/// </summary>
public class ArenaView : ArenaViewBase
{
    public Transform RankListParent;

    private readonly Dictionary<UserInfoCommonItemViewModel, ViewBase> _rows = new Dictionary<UserInfoCommonItemViewModel, ViewBase>();

    public override void AfterShow()
    {
        base.AfterShow();
        ExecuteOnInitArenaModel();
    }

    public override void BeforeClose()
    {
        base.BeforeClose();
        Arena.Execute(new CloseCommonModelCommand());
    }

    public override void CurrentInfoChanged(UserInfoCommonItemViewModel arg1)
    {
        base.CurrentInfoChanged(arg1);
        if (_CurrentInfo != null)
        {
            _CurrentInfo.ViewModelObject = arg1;
        }
    }

    public override void RankListOnAdd(UserInfoCommonItemViewModel arg1)
    {
        base.RankListOnAdd(arg1);
        var row = InstantiateView(arg1);
        row.transform.SetParent(RankListParent, false);
        _rows[arg1] = row;
    }

    public override void RankListOnRemove(UserInfoCommonItemViewModel arg1)
    {
        base.RankListOnRemove(arg1);
        ViewBase row;
        if (_rows.TryGetValue(arg1, out row))
        {
            _rows.Remove(arg1);
            Destroy(row.gameObject);
        }
    }
}
