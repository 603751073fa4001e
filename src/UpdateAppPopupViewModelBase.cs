/*
 * Holds the state of an update prompt in five observable cells, including an Action stored as
 * OnClose and a ForceUpdate flag, plus two signals, UpdateApp and Close. Bind creates both signals
 * and then the five cells. The plain properties read and write the cells' Value and fail with
 * NullReferenceException before Bind. The Execute methods push new, empty commands into the
 * signals, and the fill methods register the two signals and five cells with the base ViewModel in
 * declaration order.
 */
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class UpdateAppPopupViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        public UpdateAppPopupViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
 
	        /// <summary>
	        /// This cell holds a delegate rather than data. Nothing in this class invokes it,
	        /// ExecuteClose included.
	        /// </summary>
	        private uFrame.MVVM.ViewModels.P<System.Action> _OnCloseProperty;

            public virtual uFrame.MVVM.ViewModels.P<System.Action> OnCloseProperty {
                get {
                        return _OnCloseProperty;
                }
                set {
                        _OnCloseProperty = value;
                }
            }

 
	        /// <summary>
	        /// ActionSchema is stored as a string and is not parsed or checked here.
	        /// </summary>
	        private uFrame.MVVM.ViewModels.P<string> _ActionSchemaProperty;

            public virtual uFrame.MVVM.ViewModels.P<string> ActionSchemaProperty {
                get {
                        return _ActionSchemaProperty;
                }
                set {
                        _ActionSchemaProperty = value;
                }
            }

 
	        /// <summary>
	        /// Nothing in this class reads ForceUpdate, so any effect it has on UpdateApp or Close
	        /// comes from code outside this class.
	        /// </summary>
	        private uFrame.MVVM.ViewModels.P<bool> _ForceUpdateProperty;

            public virtual uFrame.MVVM.ViewModels.P<bool> ForceUpdateProperty {
                get {
                        return _ForceUpdateProperty;
                }
                set {
                        _ForceUpdateProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<string> _TitleProperty;

            public virtual uFrame.MVVM.ViewModels.P<string> TitleProperty {
                get {
                        return _TitleProperty;
                }
                set {
                        _TitleProperty = value;
                }
            }

 
	        private uFrame.MVVM.ViewModels.P<string> _MessageProperty;

            public virtual uFrame.MVVM.ViewModels.P<string> MessageProperty {
                get {
                        return _MessageProperty;
                }
                set {
                        _MessageProperty = value;
                }
            }
            public virtual System.Action OnClose {
                get { return OnCloseProperty.Value; }
                set { OnCloseProperty.Value = value; }
            }
            
            public virtual string ActionSchema {
                get { return ActionSchemaProperty.Value; }
                set { ActionSchemaProperty.Value = value; }
            }
            
            public virtual bool ForceUpdate {
                get { return ForceUpdateProperty.Value; }
                set { ForceUpdateProperty.Value = value; }
            }
            
            public virtual string Title {
                get { return TitleProperty.Value; }
                set { TitleProperty.Value = value; }
            }
            
            public virtual string Message {
                get { return MessageProperty.Value; }
                set { MessageProperty.Value = value; }
            }
	        private uFrame.MVVM.ViewModels.Signal<UpdateAppCommand> _UpdateApp;

            public virtual uFrame.MVVM.ViewModels.Signal<UpdateAppCommand> UpdateApp {
                get {
                        return _UpdateApp;
                }
                set {
                        _UpdateApp = value;
                }
            }

	        private uFrame.MVVM.ViewModels.Signal<CloseCommand> _Close;

            public virtual uFrame.MVVM.ViewModels.Signal<CloseCommand> Close {
                get {
                        return _Close;
                }
                set {
                        _Close = value;
                }
            }
        #endregion
   
        public override void Bind()
        {
            base.Bind();
             // The signals are created before the cells, and all seven are new objects on each
             // Bind. Subscriptions made to earlier instances no longer receive anything sent
             // through the properties or Execute methods.
             this.UpdateApp = new uFrame.MVVM.ViewModels.Signal<UpdateAppCommand>(this);
             this.Close = new uFrame.MVVM.ViewModels.Signal<CloseCommand>(this);
             _OnCloseProperty = new uFrame.MVVM.ViewModels.P<System.Action>(this, "OnClose");
             _ActionSchemaProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ActionSchema");
             _ForceUpdateProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "ForceUpdate");
             _TitleProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Title");
             _MessageProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Message");

        }

        /// <summary>
        /// Pushes an UpdateAppCommand with no fields set; the title, message and schema held here
        /// are not copied into it.
        /// </summary>
        public virtual void ExecuteUpdateApp()
        {
            UpdateApp.OnNext(new UpdateAppCommand()
                {

                });
        }

        /// <summary>
        /// Same pattern as ExecuteUpdateApp, for Close. OnClose is neither called nor cleared here.
        /// </summary>
        public virtual void ExecuteClose()
        {
            Close.OnNext(new CloseCommand()
                {

                });
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Both commands register with ParameterType typeof(void), matching Execute methods
            // that take no argument, under the same names as their properties.
            list.Add(new ViewModelCommandInfo("UpdateApp",  UpdateApp){
                    ParameterType = typeof(void),
                   
                });
            list.Add(new ViewModelCommandInfo("Close",  Close){
                    ParameterType = typeof(void),
                   
                });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           // All five cells register with every flag false, in the order they are declared and
           // created.
           list.Add(new ViewModelPropertyInfo(_OnCloseProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_ActionSchemaProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_ForceUpdateProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_MessageProperty, false, false, false, false));
        }
    }
