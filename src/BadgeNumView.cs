/*
 * Keeps a badge marker in step with one badge type from BadgeNumService. After binding it hides
 * the marker and subscribes to that type with the local or the server callback, chosen by
 * LocalBadge. Each callback sets the view model's Visible flag, and VisibleChanged turns that flag
 * into the marker object's active state.
 */
using System;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class BadgeNumView : BadgeNumViewBase
{
    public GameObject _ObjBadge;
    /// <summary>
    /// Must keep the same value from AfterBind to Unbind, because both methods use it to choose
    /// which callback to add or remove.
    /// </summary>
    public bool LocalBadge = false;
    public override void AfterBind()
    {
        base.AfterBind();
        // Starts hidden, so the marker shows only after the service reports a badge.
        BadgeNum.Visible = false;
        
        if (LocalBadge)
        {
            Service<BadgeNumService>.Instance.Subscribe(BadgeNum.Type, OnChangeLocalBadgeNum);
        }
        else
        {
            Service<BadgeNumService>.Instance.Subscribe(BadgeNum.Type, OnChangeServerBadgeNum);
        }
    }

    private void OnChangeServerBadgeNum(UserBadgeNum badgeNum)
    {
        // Skips the update when a callback arrives while no view model is bound.
        if (BadgeNum != null)
        {
            BadgeNum.Visible = badgeNum.HasBadge();
        }
    }

    private void OnChangeLocalBadgeNum(LocalBadgeNum badgeNum)
    {
        if (BadgeNum != null)
        {
            BadgeNum.Visible = badgeNum.HasBadge();
        }
    }

    /// <summary>
    /// Drops the badge callback with the bindings, so the service does not keep a destroyed view and
    /// a rebound one does not follow its old model's type.
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
        if (BadgeNum == null) return;

        if (LocalBadge)
        {
            Service<BadgeNumService>.Instance.Unsubscribe(BadgeNum.Type, OnChangeLocalBadgeNum);
        }
        else
        {
            Service<BadgeNumService>.Instance.Unsubscribe(BadgeNum.Type, OnChangeServerBadgeNum);
        }
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        ViewBase.SetActive(_ObjBadge, arg1);
    }
}
