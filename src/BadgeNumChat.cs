/*
 * Shows or hides a chat badge object in response to EnableChatBadgeNumCommand events from the
 * uFrame event aggregator. Start subscribes and then asks BadgeNumService to load the badge
 * history. OnDestroy disposes the subscription so the handler stops running after the object is
 * gone.
 */
using System;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using UniRx;
using uFrame.Kernel;

public class EnableChatBadgeNumCommand : ViewModelCommand
{
        public bool Enable;
}

public class BadgeNumChat : MonoBehaviour
{ 
    public GameObject _ObjBadge;

    private IDisposable _disposeBadgeChange;
    void Start()
    {
        this._disposeBadgeChange = uFrameKernel.EventAggregator.GetEvent<EnableChatBadgeNumCommand>().Subscribe(
            this.EnableChatBadgeNumHandler);
        
        Service<BadgeNumService>.Instance.LoadBadgeHistory();
    }

    #region Handler

    public void EnableChatBadgeNumHandler( EnableChatBadgeNumCommand cmd)
    {
        if (this._ObjBadge == null)
        {
            return;
        }
        
        // SetActive is called only when the requested state differs from the current one.
        if (this._ObjBadge.activeSelf != cmd.Enable)
        {
            this._ObjBadge.SetActive(cmd.Enable);
        }
    }


    #endregion



    public void OnDestroy()
    {
        if (this._disposeBadgeChange != null)
        {
            this._disposeBadgeChange.Dispose();
        }
    }
}
