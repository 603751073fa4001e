/*
 * Holds the three parts of a log entry for an error alert: stack trace text, condition text and
 * Unity's LogType. Each part is a reactive property built in Bind. There are no commands, and the
 * plain accessors read and write the properties' Value, so they throw until Bind has run.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine.Events;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class ErrorAlertViewModelBase : ViewModel {
    private P<string> _StacktraceProperty;
    
    private P<string> _ConditionProperty;
    
    private P<UnityEngine.LogType> _TypeProperty;
    
    public ErrorAlertViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<string> StacktraceProperty {
        get {
            return _StacktraceProperty;
        }
        set {
            _StacktraceProperty = value;
        }
    }
    
    public virtual P<string> ConditionProperty {
        get {
            return _ConditionProperty;
        }
        set {
            _ConditionProperty = value;
        }
    }
    
    public virtual P<UnityEngine.LogType> TypeProperty {
        get {
            return _TypeProperty;
        }
        set {
            _TypeProperty = value;
        }
    }
    
    public virtual string Stacktrace {
        get {
            return StacktraceProperty.Value;
        }
        set {
            StacktraceProperty.Value = value;
        }
    }
    
    public virtual string Condition {
        get {
            return ConditionProperty.Value;
        }
        set {
            ConditionProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Type carries Unity's LogType enum, so its values are the engine's log levels: Error, Assert,
    /// Warning, Log and Exception.
    /// </summary>
    public virtual UnityEngine.LogType Type {
        get {
            return TypeProperty.Value;
        }
        set {
            TypeProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Strings are stored exactly as assigned, null included. No trimming or length limit is
        // applied here.
        _StacktraceProperty = new P<string>(this, "Stacktrace");
        _ConditionProperty = new P<string>(this, "Condition");
        _TypeProperty = new P<UnityEngine.LogType>(this, "Type");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    /// <summary>
    /// All three are registered with every flag false, the same as the dungeon row's values.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_StacktraceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ConditionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
    }
}
// Code based ViewModel for ErrorAlert
public class ErrorAlertViewModel : ErrorAlertViewModelBase {
    
    public ErrorAlertViewModel(string id) : 
            base(id) {
    }
}
