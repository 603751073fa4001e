using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
// ReSharper disable UnassignedGetOnlyAutoProperty
// ReSharper disable InconsistentNaming

// View Model Declaration
 public class Z510ViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Generated base for a list screen with a header, a footer, a message and its items.
        /// </summary>
        public Z510ViewModelBase(string id) : 
                base(id) {
        }

        #region Properties
        
	        private P<string> _MessageProperty;

	        private P<string> _HeaderProperty;

	        private P<string> _FooterProperty;

	        private P<string> _ItemViewNameProperty;

	        private uFrame.MVVM.ViewModels.ModelCollection<ViewModel> _Items;

	        private uFrame.MVVM.ViewModels.Signal<ReloadZ510Command> _ReloadZ510;

            public virtual P<string> MessageProperty {
                get {
                        return _MessageProperty;
                }
                set {
                        _MessageProperty = value;
                }
            }

            public virtual string Message {
                get {
                        return MessageProperty.Value;
                }
                set {
                        MessageProperty.Value = value;
                }
            }

            public virtual P<string> HeaderProperty {
                get {
                        return _HeaderProperty;
                }
                set {
                        _HeaderProperty = value;
                }
            }

            public virtual string Header {
                get {
                        return HeaderProperty.Value;
                }
                set {
                        HeaderProperty.Value = value;
                }
            }

            public virtual P<string> FooterProperty {
                get {
                        return _FooterProperty;
                }
                set {
                        _FooterProperty = value;
                }
            }

            public virtual string Footer {
                get {
                        return FooterProperty.Value;
                }
                set {
                        FooterProperty.Value = value;
                }
            }

            public virtual P<string> ItemViewNameProperty {
                get {
                        return _ItemViewNameProperty;
                }
                set {
                        _ItemViewNameProperty = value;
                }
            }

            public virtual string ItemViewName {
                get {
                        return ItemViewNameProperty.Value;
                }
                set {
                        ItemViewNameProperty.Value = value;
                }
            }

            public virtual uFrame.MVVM.ViewModels.ModelCollection<ViewModel> Items {
                get {
                        return _Items;
                }
                set {
                        _Items = value;
                }
            }

            public virtual uFrame.MVVM.ViewModels.Signal<ReloadZ510Command> ReloadZ510 {
                get {
                        return _ReloadZ510;
                }
                set {
                        _ReloadZ510 = value;
                }
            }
        #endregion
   
        public override void Bind()
        {
            base.Bind();
             this.ReloadZ510 = new uFrame.MVVM.ViewModels.Signal<ReloadZ510Command>(this);
             _MessageProperty = new P<string>(this, "Message");
             _HeaderProperty = new P<string>(this, "Header");
             _FooterProperty = new P<string>(this, "Footer");
             _ItemViewNameProperty = new P<string>(this, "ItemViewName");
             _Items = new uFrame.MVVM.ViewModels.ModelCollection<ViewModel>(this, "Items");

        }

        public virtual void ExecuteReloadZ510()
        {
            ReloadZ510.OnNext(new ReloadZ510Command()
                {

                });
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ReloadZ510",  ReloadZ510){
                    ParameterType = typeof(void),
                   
                });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
           list.Add(new ViewModelPropertyInfo(_MessageProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_HeaderProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_FooterProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_ItemViewNameProperty, false, false, false, false));
           list.Add(new ViewModelPropertyInfo(_Items, true, true, false, false));
        }
    }
