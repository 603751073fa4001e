/*
 * Layer view model. LayerViewModelBase holds the observable Type and Index properties and the
 * ShowLayer and HideLayer signals. LayerViewModel adds plain fields that OpenLayerCommand and
 * CloseLayerCommand fill with a layer's content, callbacks and flags. The property and signal
 * objects are created only in Bind, so Type, Index and the Execute methods hit a null reference if
 * used before Bind runs. FillCommands and FillProperties register the same members with the
 * framework.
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


public class LayerViewModelBase :uFrame.MVVM.ViewModels.ViewModel {
		            
    private uFrame.MVVM.ViewModels.P<LayerType> _TypeProperty;
            
    private uFrame.MVVM.ViewModels.P<int> _IndexProperty;
        


            
    private uFrame.MVVM.ViewModels.Signal<ShowLayerCommand> _ShowLayer;
            
    private uFrame.MVVM.ViewModels.Signal<HideLayerCommand> _HideLayer;
        

		public LayerViewModelBase(string id) : base(id) {
		}


        
        public virtual uFrame.MVVM.ViewModels.P<LayerType> TypeProperty {
            get { return _TypeProperty; }
            set { _TypeProperty = value; }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> IndexProperty {
            get { return _IndexProperty; }
            set { _IndexProperty = value; }
        }

        /// <summary>
        /// Type and Index forward to the property objects' Value, so every read and write goes
        /// through the bound properties rather than a field.
        /// </summary>
        public virtual LayerType Type  {
            get { return TypeProperty.Value; }
            set { TypeProperty.Value = value; }
        }
        public virtual int Index  {
            get { return IndexProperty.Value; }
            set { IndexProperty.Value = value; }
        }

        
        public virtual uFrame.MVVM.ViewModels.Signal<ShowLayerCommand> ShowLayer {
            get { return _ShowLayer; }
            set { _ShowLayer = value; }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<HideLayerCommand> HideLayer {
            get { return _HideLayer; }
            set { _HideLayer = value; }
        }

        /// <summary>
        /// base.Bind runs first, then the signals and properties are created; calling Bind again
        /// replaces them with new instances.
        /// </summary>
        public override void Bind() {
            base.Bind();
                
            ShowLayer = new uFrame.MVVM.ViewModels.Signal<ShowLayerCommand>(this);
                    
            HideLayer = new uFrame.MVVM.ViewModels.Signal<HideLayerCommand>(this);
                
                    _TypeProperty = new uFrame.MVVM.ViewModels.P<LayerType>(this, "Type");
                    
                    _IndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Index");
                            }


        /// <summary>
        /// This method was automatically generated from the 
        /// 'ShowLayer' command
        /// </summary>
        public virtual void ExecuteShowLayer() {
            // Publishes a fresh ShowLayerCommand with no payload on each call.
            ShowLayer.OnNext(new ShowLayerCommand() {
            });
        }

        /// <summary>
        /// This method was automatically generated from the 
        /// 'HideLayer' command
        /// </summary>
        public virtual void ExecuteHideLayer(bool argument) {
            // The bool travels as the command's Argument, matching the typeof(bool) registered in
            // FillCommands.
            HideLayer.OnNext(new HideLayerCommand() {
            Argument = argument
            });
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType typeof(void) records that ShowLayer takes no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ShowLayer", ShowLayer) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("HideLayer", HideLayer) { ParameterType = typeof(bool) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
        }
        
}


/// <summary>
/// These fields are public and unwrapped, so changes to them raise no notifications, unlike Type
/// and Index. OpenLayerCommand.FillDataToModel writes most of them.
/// </summary>
public class LayerViewModel : LayerViewModelBase {
    
    public uFrame.MVVM.Views.ViewBase LayerView;
    
    public Type ContentType;
    
    public uFrame.MVVM.Views.ViewBase ContentView;
    
    public uFrame.MVVM.ViewModels.ViewModel ContentModel;
    
    public string ContentViewName;
    
    public Action<uFrame.MVVM.ViewModels.ViewModel> BeforeShow;
    
    public Action<uFrame.MVVM.ViewModels.ViewModel> AfterShow;
    
    public Action<uFrame.MVVM.ViewModels.ViewModel> BeforeClose;
    
    public Action<uFrame.MVVM.ViewModels.ViewModel> AfterClose;
    
    public bool Background;
    
    public bool AllowBack;
    
    public bool KeepPrevious;
    
    public bool IgnoreKeepPrevious;
    
    public bool HideOthers;
    
    public bool ShowLoading;
    
    public string Title;
    
    /// <summary>
    /// Set only on a first fill, from the command's ScheduleVibible, independently of Visible.
    /// </summary>
    public bool ScheduleVisible;

    public bool DestroyWhenClose;

    public bool IgnoreTransition;

    public bool KeepCustomResource;

    public LayerType LayerType;
    public LayerViewModel(string id) : base(id) {
    }
    
    /// <summary>
    /// Clears the view and content references, the show callbacks, AfterClose and Title. The
    /// boolean flags and LayerType keep their values, so a reused model still carries its last
    /// settings until it is refilled.
    /// </summary>
    public void CleanUp () {
        this.LayerView = null;
        ContentType = null;
        ContentView = null;
        ContentModel = null;
        ContentViewName = null;
        BeforeShow = null;
        AfterShow = null;
        AfterClose = null;
        Title = null;
    }
}
