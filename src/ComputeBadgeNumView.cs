/*
 * Shows one badge marker for a group of badge types. After binding it hides the marker, parses the
 * view model's comma-separated Types into short ids and subscribes each one to BadgeNumService. On
 * any change it re-checks every stored type, so the marker is visible when at least one of them
 * has a badge.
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
using System.Collections.Generic;

public class ComputeBadgeNumView : ComputeBadgeNumViewBase
{
    public GameObject _ObjBadge;
    /// <summary>
    /// Parsed ids, kept so the change callback can re-check them and Unbind can unsubscribe them.
    /// </summary>
    private readonly List<short> _types = new List<short>();
    
    public override void AfterBind()
    {
        base.AfterBind();
        
        ComputeBadgeNum.Visible = false;
        
        try
        {
            var strTypes = ComputeBadgeNum.Types;
            
            if (!string.IsNullOrEmpty(strTypes))
            {
                // Example: "3,7,x" splits into "3", "7" and "x"; 3 and 7 are stored and
                // subscribed, and "x" fails TryParse and is skipped.
                var stringTypes = strTypes.Split(',');
                
                foreach (var stringType in stringTypes)
                {
                    short num;

                    if (short.TryParse(stringType, out num))
                    {
                        _types.Add(num);
                        Service<BadgeNumService>.Instance.Subscribe(num, OnChangeBadgeNum);
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Any exception is logged and ends parsing; ids stored before it stay stored and
            // subscribed.
            Debug.Log("ComputeBadgeNumView " + e);
        }
    }

    private void OnChangeBadgeNum(UserBadgeNum badgeNum)
    {
        // The argument is ignored; visibility is recomputed from the service's current badge for
        // every stored type.
        if (ComputeBadgeNum == null || _types.Count <= 0) return;

        var enough = false; 
        
        foreach (var type in _types)
        {
            var userBadge = Service<BadgeNumService>.Instance.GetBadge(type);

            if (userBadge != null)
            {
                // Stops at the first type that has a badge; types the service returns null for are
                // passed over, so if none has a badge the marker stays hidden.
                enough = userBadge.HasBadge();

                if (enough)
                {
                    break;
                }
            }
        }
        
        ComputeBadgeNum.Visible = enough;
    }

    /// <summary>
    /// Drops the badge callbacks with the bindings, so the service does not keep a destroyed view
    /// and a rebind subscribes only the types of its new model.
    /// </summary>
    public override void Unbind()
    {
        base.Unbind();
        foreach (var type in _types)
        {
            Service<BadgeNumService>.Instance.Unsubscribe(type, OnChangeBadgeNum);
        }
        _types.Clear();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        ViewBase.SetActive(_ObjBadge, arg1);
    }
}
