/*
 * Common popup view model. PopupSystemViewModelBase declares observable Content, Title and
 * TextAlign properties plus ShowPopupSystem and HidePopupSystem signals. PopupSystemViewModel adds
 * an AfterClose action and a ResumeLockCount counter. The loading, retry and waiting popup view
 * models derive from PopupSystemViewModel and call base Bind, FillCommands and FillProperties
 * first, so each of them has these members. Nothing is created until Bind, so the wrapper
 * properties and Execute methods need Bind to have run.
 */
using System;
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


public class PopupSystemViewModelBase :uFrame.MVVM.ViewModels.ViewModel {
		            
    private uFrame.MVVM.ViewModels.P<string> _ContentProperty;
            
    private uFrame.MVVM.ViewModels.P<string> _TitleProperty;
            
    private uFrame.MVVM.ViewModels.P<TextAlign> _TextAlignProperty;
        

        
            
    private uFrame.MVVM.ViewModels.Signal<ShowPopupSystemCommand> _ShowPopupSystem;
            
    private uFrame.MVVM.ViewModels.Signal<HidePopupSystemCommand> _HidePopupSystem;
        

		public PopupSystemViewModelBase(string id) : base(id) {
		}


        
        public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty {
            get { return _ContentProperty; }
            set { _ContentProperty = value; }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TitleProperty {
            get { return _TitleProperty; }
            set { _TitleProperty = value; }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<TextAlign> TextAlignProperty {
            get { return _TextAlignProperty; }
            set { _TextAlignProperty = value; }
        }

        /// <summary>
        /// Content, Title and TextAlign read and write through the property objects' Value, and
        /// throw a null reference before Bind has created them.
        /// </summary>
        public virtual string Content  {
            get { return ContentProperty.Value; }
            set { ContentProperty.Value = value; }
        }
        public virtual string Title  {
            get { return TitleProperty.Value; }
            set { TitleProperty.Value = value; }
        }
        public virtual TextAlign TextAlign  {
            get { return TextAlignProperty.Value; }
            set { TextAlignProperty.Value = value; }
        }
				
        
        public virtual uFrame.MVVM.ViewModels.Signal<ShowPopupSystemCommand> ShowPopupSystem {
            get { return _ShowPopupSystem; }
            set { _ShowPopupSystem = value; }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<HidePopupSystemCommand> HidePopupSystem {
            get { return _HidePopupSystem; }
            set { _HidePopupSystem = value; }
        }

        public override void Bind() {
            base.Bind();
                
            // Signals are created before the properties; running Bind again replaces both sets
            // with new instances.
            ShowPopupSystem = new uFrame.MVVM.ViewModels.Signal<ShowPopupSystemCommand>(this);
                    
            HidePopupSystem = new uFrame.MVVM.ViewModels.Signal<HidePopupSystemCommand>(this);
                
                    _ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");
                    
                    _TitleProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Title");
                    
                    _TextAlignProperty = new uFrame.MVVM.ViewModels.P<TextAlign>(this, "TextAlign");
                            }


        /// <summary>
        /// This method was automatically generated from the 
        /// 'ShowPopupSystem' command
        /// </summary>
        public virtual void ExecuteShowPopupSystem() {
            // Both Execute methods send an empty command object, so subscribers get no data beyond
            // the signal itself.
            ShowPopupSystem.OnNext(new ShowPopupSystemCommand() {
            });
        }

        /// <summary>
        /// This method was automatically generated from the 
        /// 'HidePopupSystem' command
        /// </summary>
        public virtual void ExecuteHidePopupSystem() {
            HidePopupSystem.OnNext(new HidePopupSystemCommand() {
            });
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ShowPopupSystem", ShowPopupSystem) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("HidePopupSystem", HidePopupSystem) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
            // TextAlign is the only property in these view models registered with the third flag
            // set to true.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TextAlignProperty, false, false, true, false));
        }
        
}


public class PopupSystemViewModel : PopupSystemViewModelBase {
    
    /// <summary>
    /// Takes no argument, unlike the ViewModel-taking AfterClose on LayerViewModel.
    /// </summary>
    public Action AfterClose;
    
    public int ResumeLockCount;

    public PopupSystemViewModel(string id) : base(id) {
    }
}
