/*
 * Connects a MailTextViewModel to a view that holds no serialized model values. When their _Bind
 * flags are set, Bind subscribes empty virtual handlers to the OnLoadText and OnShowText commands.
 * ExecuteOnLoadText and ExecuteOnShowText push new commands into those same streams, with the
 * model as Sender.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MailTextViewBase : ViewBase {
    
    // Events
    [UFToggleGroup("OnLoadText")]
    [HideInInspector]
    public bool _BindOnLoadText = true;
    
    [UFToggleGroup("OnShowText")]
    [HideInInspector]
    public bool _BindOnShowText = true;
    
    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
        }
    
    public override Type ViewModelType {
        get { return typeof(MailTextViewModel) ; }
    }
    
    public MailTextViewModel MailText
    {
        get { return ((MailTextViewModel)(base.ViewModelObject)); }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Base binding comes first. Clearing a flag leaves that command unobserved by this view.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindOnLoadText) {
            this.BindCommandExecuted(MailText.OnLoadText, OnLoadTextExecuted);
        }


        if (_BindOnShowText) {
            this.BindCommandExecuted(MailText.OnShowText, OnShowTextExecuted);
        }


    }
    // Command Methods
    public virtual void OnLoadTextExecuted(OnLoadTextCommand command) {
    }
    
    // Command Methods
    public virtual void OnShowTextExecuted(OnShowTextCommand command) {
    }
    
    // Execute Methods
    public virtual void ExecuteOnShowText() {
        // Sends on the stream that OnShowTextExecuted is bound to, so with the flag on, that
        // handler runs for each call.
        MailText.OnShowText.OnNext(new OnShowTextCommand() {
            Sender = MailText,
        });
    }
    
    public virtual void ExecuteOnLoadText() {
        MailText.OnLoadText.OnNext(new OnLoadTextCommand() {
            Sender = MailText,
        });
    }
}
