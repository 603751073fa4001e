/*
 * Declares view model data holders, a simple layer exposing system popups and a loading view, a
 * tab manager, and enums for icon popups and congratulation messages.
 */
using System;
using UnityEngine;

public interface IViewModelData
{
    ViewModelData ViewModelData { get; set; }
}

public interface IViewModelUframeData
{
    ViewModelUframeData ViewModelUframeData { get; set; }
}

public interface ISimpleLayer
{
    RetryPopupNonUFrame NotifyPopup { get; }

    ConfirmPopupNonUFrame ConfirmPopup { get; }

    LoadingNonUFrame Loading { get; }
    
	UpdateAppPopup UpdateAppPopup { get; }

    void ForceDestroy();

    /// <summary>
    /// Lets callers ask whether any system popup is currently showing, alongside ForceDestroy for
    /// tearing the layer down.
    /// </summary>
    bool IsShowingSystemPopup();
}

public interface ITabManager
{
    void SetOnSwitch(Action<TabManagerNamespace.Tab> onSwitch);

    /// <summary>
    /// Registers an action for a switch to the named tab; the name suggests it runs once, unlike
    /// SetOnSwitch.
    /// </summary>
    void OnSwitchOnce(string tabName, Action action);

    void SwitchDefaultTab();

    /// <summary>
    /// The check receives an Action, which it can call to let the switch go ahead.
    /// </summary>
    void SetCondition(string tabName, Action<Action> checkCondition);
}

public enum IconPopupType
{
    CreateGuild,
    ChangeGuildIcon,
}

public enum CongratulationType
{
    Levelup,
    QuestClear,
    ReceiveReward,
}
