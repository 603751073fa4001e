/*
 * Handles the lobby commands. Opening room creation publishes an OpenPopupCommand for
 * CreateRoomViewModel. Loading a room page and searching by name both call
 * LobbyService.SearchRoomsWithPageAndName. They show a waiting popup, clear the room list, and on
 * success rebuild it as RoomInfoViewModels and record the current page. The waiting popup is
 * closed on both success and failure. JoinRoom only calls the base method.
 */
using System.Linq;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using System;
using com.lanbeto.aya2.flatbuffers.multi;

public class LobbyController : LobbyControllerBase
    {
        public override void InitializeLobby(LobbyViewModel viewModel)
        {
            base.InitializeLobby(viewModel);
        }

        public override void OpentCreateRoom(LobbyViewModel viewModel)
        {
            base.OpentCreateRoom(viewModel);

            // The popup system picks the content to open from the ContentType field.
            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(CreateRoomViewModel)
            });
        }

        public override void LoadRoomInfo(LobbyViewModel viewModel, int arg)
        {
            base.LoadRoomInfo(viewModel, arg);
            Debug.Log("Load Room page: " + arg);

            // Pages are numbered from 1. A page of 0 or less is logged and then ignored, leaving
            // the current list and page unchanged.
            if(arg <= 0)
            {
                return;
            }
            // The list is cleared before the request, so it stays empty if the request fails.
            viewModel.RoomInfo.Clear();

            // Every path that gets past the page check closes this popup again, in the success
            // callback or the error callback.
            uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());

            Service<LobbyService>.Instance.SearchRoomsWithPageAndName(
                arg,
                null,
                Service<LobbyService>.Instance.MultiEventId,
                (list, allPage) =>
                {
                    Debug.Log("Load Room Done: " + list.Count);
                    foreach (Room item in list)
                    {
                        // Each room gets its own view model created by this controller, so its
                        // commands are wired like any other RoomInfoViewModel.
                        RoomInfoViewModel tempRoomInfo = this.CreateViewModel<RoomInfoViewModel>();
                        tempRoomInfo.RoomId = item.RoomId;
                        tempRoomInfo.Name = item.Name;
                        tempRoomInfo.Member = item.CurrentPlayer;
                        tempRoomInfo.MaxMember = item.MaxPlayer;
                        // Rooms that are not public are flagged as needing a password.
                        tempRoomInfo.IsLockPass = !item.IsPublic;

                        viewModel.RoomInfo.Add(tempRoomInfo);
                    }
                    // CurrentPage only changes on success. For example, loading page 2 with three
                    // rooms adds three items, then sets CurrentPage to 2.
                    viewModel.CurrentPage = arg;
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                },
                (e) =>
                {
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                    // On failure, CurrentPage keeps its old value even though the list was
                    // cleared.
                    Debug.Log("Load Room Fail: " + e);
                });
        }

        public override void SearchRoom(LobbyViewModel viewModel, SearchRoomInfo arg)
        {
            base.SearchRoom(viewModel, arg);
            Debug.Log("Load Room page: " + arg.Page);

            // Same page guard as LoadRoomInfo, applied to the page carried in SearchRoomInfo.
            if (arg.Page <= 0)
            {
                return;
            }
            viewModel.RoomInfo.Clear();

            uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());

            Service<LobbyService>.Instance.SearchRoomsWithPageAndName(
                arg.Page, 
                arg.RoomName,
                Service<LobbyService>.Instance.MultiEventId,
                (list, allPage) =>
                {
                    Debug.Log("Load Room Done: " + list.Count);
                    foreach (Room item in list)
                    {
                        RoomInfoViewModel tempRoomInfo = this.CreateViewModel<RoomInfoViewModel>();
                        tempRoomInfo.RoomId = item.RoomId;
                        tempRoomInfo.Name = item.Name;
                        tempRoomInfo.Member = item.CurrentPlayer;
                        tempRoomInfo.MaxMember = item.MaxPlayer;
                        tempRoomInfo.IsLockPass = !item.IsPublic;

                        viewModel.RoomInfo.Add(tempRoomInfo);
                    }
                    // Records the searched page. The room name from the search is not stored on
                    // the view model here.
                    viewModel.CurrentPage = arg.Page;
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                },
                (e) =>
                {
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                    Debug.Log("Search Room Fail: " + e);
                });
        }

        public override void JoinRoom(LobbyViewModel viewModel)
        {
            base.JoinRoom(viewModel);
        }
    }
