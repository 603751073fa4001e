/*
 * Runs the room lobby. On its first bind and on each later showing, it marks the lobby service as
 * out of battle, puts the realtime client into its initial state and connects, covering the wait
 * with a popup. The remaining methods page through and search the room list, and leave the lobby
 * through the service.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using WebSocketSharp;

public class LobbyView : LobbyViewBase
{
    public InputField RoomNameInputField;
    public GameObject PreiousButton;
    public Text CurrentPage;
    public bool IsInited { get; set; }
    public override void AfterBind()
    {
        base.AfterBind();
        // The flag is on the view model, so first-time setup happens once per model and
        // VisibleChanged handles repeats.
        if (!Lobby.IsInited)
        {
            LoadWhenInitDone();
            Lobby.IsInited = true;
        }
    }

    private void LoadWhenInitDone()
    {
        Service<LobbyService>.Instance.IsInBattles = false;
        RegisterEvenReceiveMsg();
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        Service<LobbyService>.Instance.Connect(
            () =>
            {
                Debug.Log("connect battle realtime done");
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            });
    }

    public override void VisibleChanged(bool arg1)
    {
        if (Lobby.IsInited)
        {
            if (arg1)
            {
                LoadWhenInitDone();
            }
            else
            {
                RemoveRegisterEvenReceiveMsg();
            }
        }
    }

    private void RegisterEvenReceiveMsg()
    {
        Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Init);
    }
    private void RemoveRegisterEvenReceiveMsg()
    {
    }
    
    public override void RoomInfoRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.RoomInfoRemoved(view);
        Object.Destroy(view.gameObject);
    }

    public void LeaveLobby()
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        // The waiting popup closes whatever the result; the lobby screen itself closes only when
        // the service reports success.
        Service<LobbyService>.Instance.LeaveLobby((b =>
        {
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            if (b)
            {
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
            }
        }));
    }

    public void RefeshRoomListWithCurrentPage()
    {
        // With no search text, the page number comes from the service's CurrentPage; a search uses
        // the view model's CurrentPage.
        if (string.IsNullOrEmpty(RoomNameInputField.text))
        {
            Lobby.ExecuteLoadRoomInfo(Service<LobbyService>.Instance.CurrentPage);
        }
        else
        {
            SearchRoomInfo info = new SearchRoomInfo();
            info.Page = Lobby.CurrentPage;
            info.RoomName = RoomNameInputField.text;
            Lobby.ExecuteSearchRoom(info);
        }
    }

    public void SearchRoom()
    {
        SearchRoomInfo info = new SearchRoomInfo();
        // A new search always starts from page 1.
        info.Page = 1;
        info.RoomName = RoomNameInputField.text;
        Lobby.ExecuteSearchRoom(info);
    }

    public override void CurrentPageChanged(int arg1)
    {
        base.CurrentPageChanged(arg1);
        CurrentPage.text = arg1.ToString();
        if (PreiousButton != null)
        {
            // Page 1 or below hides the previous-page button, and page 2 and up shows it. The null
            // check lets layouts without that button use this view.
            if (arg1 <= 1)
            {
                PreiousButton.SetActive(false);
            }
            else
            {
                PreiousButton.SetActive(true);
            }
        }
    }

    public void NextPage()
    {
        // This tests the component reference through Unity's bool conversion, not its text, so
        // while the field is assigned the page is requested as a name search. For example, page 3
        // asks for page 4.
        if (RoomNameInputField)
        {
            SearchRoomInfo info = new SearchRoomInfo();
            info.Page = Lobby.CurrentPage + 1;
            info.RoomName = RoomNameInputField.text;
            Lobby.ExecuteSearchRoom(info);
        }
        else
        {
            Lobby.ExecuteLoadRoomInfo(Lobby.CurrentPage + 1);
        }
    }

    public void PreviousPage()
    {
        if (RoomNameInputField)
        {
            SearchRoomInfo info = new SearchRoomInfo();
            info.Page = Lobby.CurrentPage - 1;
            info.RoomName = RoomNameInputField.text;
            Lobby.ExecuteSearchRoom(info);
        }
        else
        {
            Lobby.ExecuteLoadRoomInfo(Lobby.CurrentPage - 1);
        }
    }
}
