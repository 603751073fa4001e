/*
 * Loading popup view model built on PopupSystemViewModel. The base class adds a ShowLoading signal
 * that carries an OpenLoadingPopupCommand. LoadingPopupSystemViewModel adds a command queue, a
 * disposable handle, a layer reference and fade flags. The signal exists only after Bind, so
 * ExecuteShowLoading needs Bind to have run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;


public class LoadingPopupSystemViewModelBase :PopupSystemViewModel {
		
    
            
    private uFrame.MVVM.ViewModels.Signal<ShowLoadingCommand> _ShowLoading;
        

		public LoadingPopupSystemViewModelBase(string id) : base(id) {
		}


        
        public virtual uFrame.MVVM.ViewModels.Signal<ShowLoadingCommand> ShowLoading {
            get { return _ShowLoading; }
            set { _ShowLoading = value; }
        }

        public override void Bind() {
            base.Bind();
                
            ShowLoading = new uFrame.MVVM.ViewModels.Signal<ShowLoadingCommand>(this);
                }


        /// <summary>
        /// This method was automatically generated from the 
        /// 'ShowLoading' command
        /// </summary>
        public virtual void ExecuteShowLoading(OpenLoadingPopupCommand argument) {
            // Wraps the open command unchanged as the Argument, so subscribers see its Content,
            // Threshold and fade settings.
            ShowLoading.OnNext(new ShowLoadingCommand() {
            Argument = argument
            });
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ShowLoading", ShowLoading) { ParameterType = typeof(OpenLoadingPopupCommand) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
        
}


public class LoadingPopupSystemViewModel : LoadingPopupSystemViewModelBase {
    public System.Collections.Generic.Queue<OpenLoadingPopupCommand> QueueCommand;
    
    public System.IDisposable DisposableWaiting;

    public LayerViewModel LayerViewModel;

    /// <summary>
    /// Both fade flags start true, matching OpenLoadingPopupCommand's defaults.
    /// </summary>
    public bool IsFadeIn = true;

    public bool IsFadeOut = true;

    public LoadingPopupSystemViewModel(string id) : base(id) {
    }
    /// <summary>
    /// Reports 0 while QueueCommand is still null instead of throwing; otherwise returns the
    /// current queue length, e.g. 2 after two enqueues and no dequeues.
    /// </summary>
    public int QueueNumber
    {
        get
        {
            if(QueueCommand == null)
            {
                return 0;
            }
            return QueueCommand.Count;
        }
    }
}
