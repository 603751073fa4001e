/*
 * Retry popup view model. RetryPopupSystemViewModelBase extends PopupSystemViewModel with
 * observable StatusCode and TextYes properties and two signals: ShowRetry, carrying an
 * OpenRetryPopupCommand, and ClickRetry, carrying nothing. RetryPopupSystemViewModel adds a queue
 * of OpenRetryPopupCommand. As in the other popup view models, base.Bind runs first and this class
 * then creates its own signals and properties, so none of them is usable until Bind has run.
 */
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


public class RetryPopupSystemViewModelBase :PopupSystemViewModel {
		            
    private uFrame.MVVM.ViewModels.P<string> _StatusCodeProperty;
            
    private uFrame.MVVM.ViewModels.P<string> _TextYesProperty;
        

        
            
    private uFrame.MVVM.ViewModels.Signal<ShowRetryCommand> _ShowRetry;
            
    private uFrame.MVVM.ViewModels.Signal<ClickRetryCommand> _ClickRetry;
        

		public RetryPopupSystemViewModelBase(string id) : base(id) {
		}


        
        public virtual uFrame.MVVM.ViewModels.P<string> StatusCodeProperty {
            get { return _StatusCodeProperty; }
            set { _StatusCodeProperty = value; }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TextYesProperty {
            get { return _TextYesProperty; }
            set { _TextYesProperty = value; }
        }

        /// <summary>
        /// StatusCode and TextYes forward to property objects that Bind creates, so they throw a
        /// null reference before Bind.
        /// </summary>
        public virtual string StatusCode  {
            get { return StatusCodeProperty.Value; }
            set { StatusCodeProperty.Value = value; }
        }
        public virtual string TextYes  {
            get { return TextYesProperty.Value; }
            set { TextYesProperty.Value = value; }
        }
				
        
        public virtual uFrame.MVVM.ViewModels.Signal<ShowRetryCommand> ShowRetry {
            get { return _ShowRetry; }
            set { _ShowRetry = value; }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ClickRetryCommand> ClickRetry {
            get { return _ClickRetry; }
            set { _ClickRetry = value; }
        }

        public override void Bind() {
            base.Bind();
                
            ShowRetry = new uFrame.MVVM.ViewModels.Signal<ShowRetryCommand>(this);
                    
            ClickRetry = new uFrame.MVVM.ViewModels.Signal<ClickRetryCommand>(this);
                
                    _StatusCodeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "StatusCode");
                    
                    _TextYesProperty = new uFrame.MVVM.ViewModels.P<string>(this, "TextYes");
                            }


        /// <summary>
        /// This method was automatically generated from the 
        /// 'ShowRetry' command
        /// </summary>
        public virtual void ExecuteShowRetry(OpenRetryPopupCommand argument) {
            // Passes the whole open command as Argument, including its Action callback, Content,
            // ButtonName and TextAlign.
            ShowRetry.OnNext(new ShowRetryCommand() {
            Argument = argument
            });
        }

        /// <summary>
        /// This method was automatically generated from the 
        /// 'ClickRetry' command
        /// </summary>
        public virtual void ExecuteClickRetry() {
            // Sends an empty command, which FillCommands records with ParameterType typeof(void).
            ClickRetry.OnNext(new ClickRetryCommand() {
            });
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ShowRetry", ShowRetry) { ParameterType = typeof(OpenRetryPopupCommand) });
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClickRetry", ClickRetry) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            // base.FillProperties registers the inherited Content, Title and TextAlign first, so
            // the list ends with StatusCode and TextYes.
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StatusCodeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TextYesProperty, false, false, false, false));
        }
        
}


public class RetryPopupSystemViewModel : RetryPopupSystemViewModelBase {
    /// <summary>
    /// The constructor does not create the queue, so it is null until assigned.
    /// </summary>
    public System.Collections.Generic.Queue<OpenRetryPopupCommand> QueueCommand;
    public RetryPopupSystemViewModel(string id) : base(id) {
    }
}
