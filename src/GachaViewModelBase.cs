/*
 * Holds the current gacha group, the current banner item, a result type and a collection of pack
 * view models, and has no commands of its own. Bind creates the three holders and the Packs
 * collection. Until then each field is null, so the wrappers would throw. FillCommands adds
 * nothing beyond the base entries. FillProperties lists the three holders with no flags set and
 * Packs with the first two flags set.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class GachaViewModelBase : ViewModel {
        
        private P<MasterGachaGroup> _CurrentGroupProperty;
        
        private P<GachaBannerItem> _CurrentBannerItemProperty;
        
        private P<GachaResultType> _ResultTypeProperty;
        
        /// <summary>
        /// Collection of child pack view models, null until Bind or the Packs setter assigns it.
        /// </summary>
        private ModelCollection<GachaPackViewModel> _Packs;
		
        public GachaViewModelBase(string id) : 
                base(id) {
        }
        
        public virtual P<MasterGachaGroup> CurrentGroupProperty {
            get {
                return this._CurrentGroupProperty;
            }
            set {
                this._CurrentGroupProperty = value;
            }
        }
        
        public virtual P<GachaBannerItem> CurrentBannerItemProperty {
            get {
                return this._CurrentBannerItemProperty;
            }
            set {
                this._CurrentBannerItemProperty = value;
            }
        }
        
        public virtual P<GachaResultType> ResultTypeProperty {
            get {
                return this._ResultTypeProperty;
            }
            set {
                this._ResultTypeProperty = value;
            }
        }
        
        /// <summary>
        /// Shorthand for CurrentGroupProperty.Value; the next two wrappers follow the same pattern
        /// for their holders.
        /// </summary>
        public virtual MasterGachaGroup CurrentGroup {
            get {
                return this.CurrentGroupProperty.Value;
            }
            set {
                this.CurrentGroupProperty.Value = value;
            }
        }
        
		public virtual GachaBannerItem CurrentBannerItem {
            get {
                return this.CurrentBannerItemProperty.Value;
            }
            set {
                this.CurrentBannerItemProperty.Value = value;
            }
        }
        
        public virtual GachaResultType ResultType {
            get {
                return this.ResultTypeProperty.Value;
            }
            set {
                this.ResultTypeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Packs has no value wrapper, so callers work on the collection object itself; the setter
        /// replaces the whole collection.
        /// </summary>
        public virtual ModelCollection<GachaPackViewModel> Packs {
            get {
                return this._Packs;
            }
            set {
                this._Packs = value;
            }
        }
		
        public override void Bind() {
            base.Bind();
			this._CurrentGroupProperty = new P<MasterGachaGroup>(this, "CurrentGroup");
			this._CurrentBannerItemProperty = new P<GachaBannerItem>(this, "CurrentBannerItem");
			this._ResultTypeProperty = new P<GachaResultType>(this, "ResultType");
        	// The name "Packs" matches the property, as each holder name above matches its
        	// wrapper.
        	this._Packs = new ModelCollection<GachaPackViewModel>(this, "Packs");
        }
        
        /// <summary>
        /// Kept as an override that adds no entries, so only the base commands are reported.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._CurrentGroupProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentBannerItemProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ResultTypeProperty, false, false, false, false));
            // Packs is the only entry with both the first and the second flag set, as a collection
            // of view models.
            list.Add(new ViewModelPropertyInfo(this._Packs, true, true, false, false));
        }
    }
