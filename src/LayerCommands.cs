/*
 * Command objects that carry the data for layer, screen and popup requests; apart from the two
 * FillDataToModel methods and GetContentType they hold only data. Defaults are set in constructors
 * and stacked through inheritance. Each base constructor runs before the derived one, so a
 * subclass assignment wins. OpenLayerCommand.FillDataToModel copies every setting onto a
 * LayerViewModel. CloseLayerCommand.FillDataToModel copies only the callbacks that were supplied,
 * plus IgnoreTransition.
 */
using System;
using uFrame.IOC;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
/// <summary>
/// Shared base for most layer requests: Schedule starts false and ScheduleVibible true. Among these
/// subclasses, only LoadBattleLayerCommand turns Schedule on.
/// </summary>
public class LayerCommand {
    public LayerCommand()
    {
        Schedule = false;
        ScheduleVibible = true;
    }
    public bool Schedule { get; set; }

    /// <summary>
    /// On a first fill, OpenLayerCommand.FillDataToModel copies this value onto both the content
    /// model's Visible flag and LayerViewModel.ScheduleVisible.
    /// </summary>
    public bool ScheduleVibible { get; set; }
}
public class LoadBattleLayerCommand : LayerCommand {
    public LoadBattleLayerCommand()
    {
        Schedule = true;
    }
}
public class LoadReplayBattleLayerCommand : LayerCommand {
    public LoadReplayBattleLayerCommand()
    {
        
    }
}
/// <summary>
/// InitWidgetCommand does not derive from LayerCommand, so it carries no schedule flags; neither
/// does ChangeHeaderTitleCommand.
/// </summary>
public class InitWidgetCommand {
    public InitWidgetCommand()
    {
        
    }
}

public class UnloadBattleLayerCommand : LayerCommand
{
    public UnloadBattleLayerCommand()
    {
        
    }
}
/// <summary>
/// AfterClose here takes no argument, unlike the ViewModel-taking close callbacks on
/// OpenLayerCommand and LayerViewModel.
/// </summary>
public class BeforeCloseCommand : LayerCommand {
    public LayerViewModel LayerModel;
    public uFrame.MVVM.ViewModels.ViewModel ContentModel;
    public System.Action AfterClose;
    public BeforeCloseCommand()
    {
        
    }
}
public class UnloadAllLayerCommand : LayerCommand {
    public UnloadAllLayerCommand()
    {
        
    }
}
public class LoadHomeLayerCommand : LayerCommand {
    public LoadHomeLayerCommand()
    {
        
    }
}
public class UnloadHomeLayerCommand : LayerCommand {
    public UnloadHomeLayerCommand()
    {
        
    }
}

public class CloseAllLayerCommand : LayerCommand {
    public CloseAllLayerCommand()
    {
        
    }
}
public class ClearAllScreenHistoryCommand : LayerCommand {
    public ClearAllScreenHistoryCommand()
    {
        
    }
}
public class ClearScreenHistoryCommand : LayerCommand {
    
    public System.Type ContentType { get; set; }
    public ClearScreenHistoryCommand()
    {
        
    }
}
public class ChangeHeaderTitleCommand {
    
    public string Title { get; set; }
    public ChangeHeaderTitleCommand()
    {
        
    }
}
public class OpenLayerCommand : LayerCommand
{
    /// <summary>
    /// Only Background and AllowBack default to true. DestroyWhenClose, IgnoreTransition and
    /// KeepCustomResource are never assigned here, so they start false. LayerType keeps its enum
    /// default until a subclass such as OpenScreenCommand sets it.
    /// </summary>
    public OpenLayerCommand()
    {
        Background = true;
        AllowBack = true;
        KeepPrevious = false;
        HideOthers = false;
        ShowLoading = false;
        IgnoreKeepPrevious = false;
        OnCreatedViewModel = null;
        BeforeShow = null;
        AfterShow = null;
        BeforeClose = null;
        AfterClose = null;
        Title = null;
    }

    public LayerType LayerType { get; set; }

    public LayerViewModel LayerModel { get; set; }
    
    public System.Type ContentType { get; set; }
    
    public uFrame.MVVM.ViewModels.ViewModel ContentModel { get; set; }
    
    public string ContentViewName { get; set; }
    
    /// <summary>
    /// FillDataToModel does not copy OnCreatedViewModel, so only code that reads it from the
    /// command itself sees it.
    /// </summary>
    public System.Action<uFrame.MVVM.ViewModels.ViewModel> OnCreatedViewModel { get; set; }
    
    public System.Action<uFrame.MVVM.ViewModels.ViewModel> BeforeShow { get; set; }
    
    public System.Action<uFrame.MVVM.ViewModels.ViewModel> AfterShow { get; set; }
    
    public System.Action<uFrame.MVVM.ViewModels.ViewModel> BeforeClose { get; set; }
    
    public System.Action<uFrame.MVVM.ViewModels.ViewModel> AfterClose { get; set; }
    
    public bool Background { get; set; }
    
    public bool AllowBack { get; set; }
    
    public bool KeepPrevious { get; set; }
    
    public bool IgnoreKeepPrevious { get; set; }
    
    public bool HideOthers { get; set; }
    
    public bool ShowLoading { get; set; }
    
    public string Title { get; set; }

    public bool DestroyWhenClose { get; set; }

    public bool IgnoreTransition { get; set; }

    public bool KeepCustomResource { get; set; }

    /// <summary>
    /// LayerModel must be set beforehand, because it is dereferenced without a check. Every setting
    /// overwrites whatever the model held, and Visible is forced to false whatever its earlier
    /// value.
    /// </summary>
    public void FillDataToModel(bool secondTime)
    {
        LayerModel.Type = LayerType;
        LayerModel.ContentType = ContentType;
        LayerModel.ContentModel = ContentModel;
        LayerModel.ContentViewName = ContentViewName;
        LayerModel.BeforeShow = BeforeShow;
        LayerModel.AfterShow = AfterShow;
        LayerModel.BeforeClose = BeforeClose;
        LayerModel.AfterClose = AfterClose;
        LayerModel.Background = Background;
        LayerModel.AllowBack = AllowBack;
        LayerModel.KeepPrevious = KeepPrevious;
        LayerModel.IgnoreKeepPrevious = IgnoreKeepPrevious;
        LayerModel.HideOthers = HideOthers;
        LayerModel.ShowLoading = ShowLoading;
        LayerModel.Visible = false;
        LayerModel.Title = Title;
        LayerModel.DestroyWhenClose = DestroyWhenClose;
        LayerModel.IgnoreTransition = IgnoreTransition;
		LayerModel.KeepCustomResource = KeepCustomResource;

        // A repeat fill (secondTime true) stops here, leaving content visibility and
        // ScheduleVisible as the first fill set them. On a first fill, ContentModel must be
        // non-null: it was just copied into LayerModel.ContentModel and is dereferenced next.
        if(secondTime)
        {
            return;
        }
        // With the default ScheduleVibible of true, the content model becomes visible and
        // ScheduleVisible becomes true, while LayerModel.Visible stays false from the copy above.
        LayerModel.ContentModel.Visible = ScheduleVibible;
        LayerModel.ScheduleVisible = ScheduleVibible;
    }

    /// <summary>
    /// An explicit ContentType wins; otherwise the runtime type of ContentModel is used. For
    /// example, ContentType null with ContentModel set to a LayerViewModel instance yields
    /// typeof(LayerViewModel). With neither set, the result is null.
    /// </summary>
    public Type GetContentType
    {
        get
        {
            if(ContentType != null)
            {
                return ContentType;
            }
            else if (ContentModel != null)
            {
                return ContentModel.GetType();
            }
            return null;
        }
    }
}
/// <summary>
/// Not derived from OpenLayerCommand: it repeats the targeting fields and starts with LayerType
/// None and no content type, callbacks or model.
/// </summary>
public class CloseLayerCommand : LayerCommand{
    public CloseLayerCommand()
    {
        LayerType = LayerType.None;
        ContentType = null;
        BeforeClose = null;
        AfterClose = null;
        LayerModel = null;
    }
    public LayerType LayerType { get; set; }

    public System.Type ContentType { get; set; }
    
    public string ContentViewName { get; set; }
    
    public System.Action<uFrame.MVVM.ViewModels.ViewModel> BeforeClose { get; set; }
    
    public System.Action<uFrame.MVVM.ViewModels.ViewModel> AfterClose { get; set; }

    public LayerViewModel LayerModel { get; set; }

    public bool DestroyWhenClose { get; set; }

    public bool IgnoreTransition { get; set; }

    /// <summary>
    /// Does nothing when no LayerModel is attached. Callbacks overwrite the model's only when
    /// supplied, so ones set at open time survive a close that passes none. IgnoreTransition is
    /// copied unconditionally, so a false here replaces a true set on open. ContentViewName and
    /// DestroyWhenClose are not copied.
    /// </summary>
    public void FillDataToModel()
    {
        if(LayerModel == null)
        {
            return;
        }
        
        if(BeforeClose != null)
        {
            LayerModel.BeforeClose = BeforeClose;
        }

        if (AfterClose != null)
        {
            LayerModel.AfterClose = AfterClose;
        }

        LayerModel.IgnoreTransition = IgnoreTransition;
    }
}
public class CloseTopLayerCommand : CloseLayerCommand {
    public CloseTopLayerCommand()
    {
        IgnoreTransition = true;
        LayerType = LayerType.None;
    }
}
/// <summary>
/// System-layer close. Every subclass below sets IgnoreTransition true except
/// CloseInputPopupCommand, which leaves it false.
/// </summary>
public class CloseSystemPopupCommand : CloseLayerCommand {
    public CloseSystemPopupCommand()
    {
        LayerType = LayerType.System;
    }
}
public class OpenScreenCommand : OpenLayerCommand {
    public OpenScreenCommand()
    {
        LayerType = LayerType.Screen;
    }
}
/// <summary>
/// Not a LayerCommand, so it has no schedule flags. AllowBack defaults to false here, the opposite
/// of OpenLayerCommand.
/// </summary>
public class UpdateScreenCommand {
    public UpdateScreenCommand() {
    AllowBack = false;
    }
    public System.Type ContentType { get; set; }
    public string ContentViewName { get; set; }

    public bool AllowBack { get; set; }
}
public class ClosePopupCommand : CloseLayerCommand {
    public ClosePopupCommand()
    {
        IgnoreTransition = true;
        LayerType = LayerType.Popup;
    }
}
public class SetCameraClearFlagCammand
{
    public bool IsBlack;
}
/// <summary>
/// Base for system popups. After OpenLayerCommand's constructor sets AllowBack true, this one sets
/// it back to false and fixes LayerType to System.
/// </summary>
public class OpenLayerSystemCommand : OpenLayerCommand {
    public OpenLayerSystemCommand()
    {
        LayerType = LayerType.System;
        AllowBack = false;
    }
}
/// <summary>
/// Constructor order example: OpenLayerCommand sets Background true, then OpenLayerSystemCommand
/// sets LayerType System and AllowBack false. Finally this constructor turns Background off and
/// IgnoreTransition on, and sets Threshold 200, Lock true and Transparent false.
/// </summary>
public class OpenWaitingPopupCommand : OpenLayerSystemCommand {
    public OpenWaitingPopupCommand()
    {
        Threshold = 200.0f;
        Transparent = false;
        Lock = true;
        Background = false;
        IgnoreTransition = true;
    }
    public string Content { get; set; }
    
    public float Threshold { get; set; }
    
    public bool Transparent { get; set; }
    
    public bool Lock { get; set; }
}
public class CloseWaitingPopupCommand : CloseSystemPopupCommand {
    public CloseWaitingPopupCommand()
    {
        IgnoreTransition = true;
    }
}
/// <summary>
/// Same pattern as the waiting popup, except Threshold defaults to 0 and both fade flags start
/// true.
/// </summary>
public class OpenLoadingPopupCommand : OpenLayerSystemCommand {
    public OpenLoadingPopupCommand()
    {
        Threshold = 0.0f;
        IsFadeIn = true;
        IsFadeOut = true;
        Background = false;
        IgnoreTransition = true;
    }
    public string Content { get; set; }
    
    public float Threshold { get; set; }

    public bool IsFadeIn { get; set; }

    public bool IsFadeOut { get; set; }
    
}
public class CloseLoadingPopupCommand : CloseSystemPopupCommand {
    public CloseLoadingPopupCommand()
    {
        IgnoreTransition = true;
    }
}
/// <summary>
/// Leaves Background at the inherited true, unlike the waiting, loading and alert popups. Assigning
/// AllowBack false repeats what OpenLayerSystemCommand already set.
/// </summary>
public class OpenRetryPopupCommand : OpenLayerSystemCommand {
    public TextAlign TextAlign;

    public OpenRetryPopupCommand()
    {
        IgnoreTransition = true;
        AllowBack = false;
        TextAlign = TextAlign.Mid;
    }
    public string Content { get; set; }

    public string ButtonName { get; set; }
    
    public string StatusCode { get; set; }
    
    public System.Action Action { get; set; }
}
public class CloseRetryPopupCommand : CloseSystemPopupCommand {
    public CloseRetryPopupCommand()
    {
        IgnoreTransition = true;
    }
}
public class OpenAlertPopupCommand : OpenLayerSystemCommand {
    public OpenAlertPopupCommand()
    {
        Background = false;
        IgnoreTransition = true;
    }
    public string Content { get; set; }
}
public class CloseAlertPopupCommand : CloseSystemPopupCommand {
    public CloseAlertPopupCommand()
    {
        IgnoreTransition = true;
    }
}
/// <summary>
/// Also keeps Background true and AllowBack false from its bases, and TextAlign starts at Mid as in
/// the retry popup.
/// </summary>
public class OpenConfirmPopupCommand : OpenLayerSystemCommand {
    public TextAlign TextAlign;

    public OpenConfirmPopupCommand()
    {
        IgnoreTransition = true;
        TextAlign = TextAlign.Mid;
    }

    public string Content { get; set; }
    
    public string TextYes { get; set; }
    
    public string TextNo { get; set; }
    
    public System.Action CallbackYes { get; set; }
    
    public System.Action CallbackNo { get; set; }
}
public class CloseConfirmPopupCommand : CloseSystemPopupCommand {
    public CloseConfirmPopupCommand()
    {
        IgnoreTransition = true;
    }
}
/// <summary>
/// Sets nothing of its own, so it opens with Background true and IgnoreTransition false. It is the
/// only system-popup open command here that leaves IgnoreTransition unset.
/// </summary>
public class OpenInputPopupCommand : OpenLayerSystemCommand {

    public OpenInputPopupCommand()
    {
        
    }

    public string DefaultData { get; set; }

    public bool ClearAfterCall { get; set; }

    public Action<string> Enter { get; set; }
}
public class CloseInputPopupCommand : CloseSystemPopupCommand
{

    public CloseInputPopupCommand()
    {
        
    }
}
