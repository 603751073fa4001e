/*
 * Waiting popup view model. WaitingPopupSystemViewModelBase extends PopupSystemViewModel with
 * observable Lock and Transparent properties and a ShowWaiting signal that carries an
 * OpenWaitingPopupCommand. WaitingPopupSystemViewModel adds a disposable handle, a queue of open
 * commands and a loading-icon flag. Bind must run before Lock, Transparent or ExecuteShowWaiting
 * are used, because their backing objects are created there after base.Bind.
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


public class WaitingPopupSystemViewModelBase :PopupSystemViewModel {
		            
    private uFrame.MVVM.ViewModels.P<bool> _LockProperty;
            
    private uFrame.MVVM.ViewModels.P<bool> _TransparentProperty;
        

        
            
    private uFrame.MVVM.ViewModels.Signal<ShowWaitingCommand> _ShowWaiting;
        

		public WaitingPopupSystemViewModelBase(string id) : base(id) {
		}


        
        public virtual uFrame.MVVM.ViewModels.P<bool> LockProperty {
            get { return _LockProperty; }
            set { _LockProperty = value; }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> TransparentProperty {
            get { return _TransparentProperty; }
            set { _TransparentProperty = value; }
        }

        /// <summary>
        /// Lock and Transparent share names with fields of OpenWaitingPopupCommand, which default
        /// to true and false.
        /// </summary>
        public virtual bool Lock  {
            get { return LockProperty.Value; }
            set { LockProperty.Value = value; }
        }
        public virtual bool Transparent  {
            get { return TransparentProperty.Value; }
            set { TransparentProperty.Value = value; }
        }
				
        
        public virtual uFrame.MVVM.ViewModels.Signal<ShowWaitingCommand> ShowWaiting {
            get { return _ShowWaiting; }
            set { _ShowWaiting = value; }
        }

        public override void Bind() {
            base.Bind();
                
            ShowWaiting = new uFrame.MVVM.ViewModels.Signal<ShowWaitingCommand>(this);
                
                    _LockProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "Lock");
                    
                    _TransparentProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "Transparent");
                            }


        /// <summary>
        /// This method was automatically generated from the 
        /// 'ShowWaiting' command
        /// </summary>
        public virtual void ExecuteShowWaiting(OpenWaitingPopupCommand argument) {
            // Forwards the open command as Argument without copying its fields into Lock or
            // Transparent here.
            ShowWaiting.OnNext(new ShowWaitingCommand() {
            Argument = argument
            });
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ShowWaiting", ShowWaiting) { ParameterType = typeof(OpenWaitingPopupCommand) });
        }
        
        /// <summary>
        /// Lock and Transparent are appended after the inherited Content, Title and TextAlign
        /// entries.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_LockProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TransparentProperty, false, false, false, false));
        }
        
}


public class WaitingPopupSystemViewModel : WaitingPopupSystemViewModelBase {
    
    /// <summary>
    /// Same shape as LoadingPopupSystemViewModel's DisposableWaiting and QueueCommand. The
    /// constructor creates neither, so both start null.
    /// </summary>
    public System.IDisposable DisposableWaiting;
    public System.Collections.Generic.Queue<OpenWaitingPopupCommand> QueueCommand;

    public bool IsShowLoadingIcon;
    public WaitingPopupSystemViewModel(string id) : base(id) {
    }
}
