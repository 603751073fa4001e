/*
 * Provides the base view for a settings panel bound to SettingPanelViewModel. It declares no
 * inspector fields or bindings of its own. Each Execute method sends a new command, with the view
 * model as Sender, into the matching command stream on the model, so buttons or code in a subclass
 * can open the panel's sections, close it or signal that it is shown.
 */
using System;
using uFrame;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class SettingPanelViewBase : uFrame.MVVM.Views.ViewBase {
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType {
        get {
            return typeof(SettingPanelViewModel);
        }
    }

    public SettingPanelViewModel SettingPanel {
        get {
            // The cast throws if a view model of another type is attached. The Execute methods
            // fail if none is attached yet.
            return ((SettingPanelViewModel)(base.ViewModelObject));
        }
    }

    /// <summary>
    /// Only the base initialization runs. This override and Bind are the points where a subclass
    /// can add its own setup.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }

    public override void Bind() {
        base.Bind();
    }

    public virtual void ExecuteOpenDocumentary() {
        this.SettingPanel.OpenDocumentary.OnNext(new OpenDocumentaryCommand() {
                Sender = this.SettingPanel,
            });
    }

    public virtual void ExecuteOpenDungeonSchedule() {
        this.SettingPanel.OpenDungeonSchedule.OnNext(new OpenDungeonScheduleCommand() {
                Sender = this.SettingPanel,
            });
    }

    /// <summary>
    /// Like the other Execute methods, this creates a fresh command object on every call, so
    /// repeated calls each reach the model's handlers.
    /// </summary>
    public virtual void ExecuteClose() {
        this.SettingPanel.Close.OnNext(new CloseCommand() {
                Sender = this.SettingPanel,
            });
    }

    public virtual void ExecuteOpenHelp() {
        this.SettingPanel.OpenHelp.OnNext(new OpenHelpCommand() {
                Sender = this.SettingPanel,
            });
    }

    public virtual void ExecuteOpenSetting() {
        this.SettingPanel.OpenSetting.OnNext(new OpenSettingCommand() {
                Sender = this.SettingPanel,
            });
    }

    public virtual void ExecuteOnShow() {
        this.SettingPanel.OnShow.OnNext(new OnShowCommand() {
                Sender = this.SettingPanel,
            });
    }

    public virtual void ExecuteOpenLoginReward() {
        this.SettingPanel.OpenLoginReward.OnNext(new OpenLoginRewardCommand() {
                Sender = this.SettingPanel,
            });
    }
}
