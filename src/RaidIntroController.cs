/*
 * Confirms a raid stage with the server, optionally shared, and reports the outcome through two
 * callbacks; a stage already completed is rejected locally with a popup and a tutorial event
 * instead of a request.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

public class RaidIntroController : RaidIntroControllerBase {
    
    public RaidIntroController() {
    }
    
    public static void SaveRaid(RaidStage stage, bool isShare, System.Action onSuccess, System.Action onError) {
        // Null callbacks are replaced by no-ops so the later branches can invoke them
        // unconditionally.
        if ((onSuccess == null)) {
            onSuccess = () => {
            };
        }
        if ((onError == null)) {
            onError = () => {
            };
        }
        // A completed stage never reaches the server; only onError runs.
        if (stage.IsCompleted) {
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenRetryPopupCommand() {
                        Content = Localize.Get("RaidStageItem_TimeoutThisRaid"),
            });
            EventNotifier<TutorialEvent>.Instance.Notify("RaidTimeout");
            onError();
            return;
        }
        var request = new RaidConfirmRequest() {
            stageId = stage.Id,
            share = isShare,
        };
        request.Request(() => {
            onSuccess();
        }, (com.lanbeto.aya2.flatbuffers.common.StatusCode code) => {
            onError();
        });
    }
}
