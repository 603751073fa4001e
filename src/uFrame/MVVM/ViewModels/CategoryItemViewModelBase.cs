/*
 * Backs a category list item with three observable values (an active flag, a display name and a
 * MasterHeroCategory) and two argument-free commands. Bind creates every P and Signal object, so
 * the typed wrappers and Execute methods need Bind to have run first; before that they dereference
 * null. Each Execute method pushes a new command object through its matching signal. FillCommands
 * and FillProperties describe the same signals and properties by name for the framework.
 */
namespace uFrame.MVVM.ViewModels
{
    using System.Collections.Generic;
    
    public partial class CategoryItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// The five backing fields stay null until Bind. Bind assigns the property fields directly
        /// and the signals through their setters.
        /// </summary>
        private P<bool> _IsActiveProperty;
        
        private P<string> _CategoryNameProperty;
        
        private P<MasterHeroCategory> _MasterHeroCategoryProperty;
        
        private Signal<OnClickOnItemCommand> _OnClickOnItem;
        
        private Signal<OnInitCategoryItemCommand> _OnInitCategoryItem;
        
        public CategoryItemViewModelBase(string id) : 
                base(id)
        {
        }
        
        /// <summary>
        /// Replacing the P object redirects the IsActive wrapper to the new instance, and
        /// FillProperties reports whichever object the field holds when it runs.
        /// </summary>
        public virtual P<bool> IsActiveProperty
        {
            get
            {
                return _IsActiveProperty;
            }
            set
            {
                _IsActiveProperty = value;
            }
        }
        
        public virtual P<string> CategoryNameProperty
        {
            get
            {
                return _CategoryNameProperty;
            }
            set
            {
                _CategoryNameProperty = value;
            }
        }
        
        public virtual P<MasterHeroCategory> MasterHeroCategoryProperty
        {
            get
            {
                return _MasterHeroCategoryProperty;
            }
            set
            {
                _MasterHeroCategoryProperty = value;
            }
        }
        
        /// <summary>
        /// Throws NullReferenceException if read or written before Bind, because IsActiveProperty
        /// is still null then.
        /// </summary>
        public virtual bool IsActive
        {
            get
            {
                return this.IsActiveProperty.Value;
            }
            set
            {
                this.IsActiveProperty.Value = value;
            }
        }
        
        public virtual string CategoryName
        {
            get
            {
                return this.CategoryNameProperty.Value;
            }
            set
            {
                this.CategoryNameProperty.Value = value;
            }
        }
        
        public virtual MasterHeroCategory MasterHeroCategory
        {
            get
            {
                return this.MasterHeroCategoryProperty.Value;
            }
            set
            {
                this.MasterHeroCategoryProperty.Value = value;
            }
        }
        
        public virtual Signal<OnClickOnItemCommand> OnClickOnItem
        {
            get
            {
                return _OnClickOnItem;
            }
            set
            {
                _OnClickOnItem = value;
            }
        }
        
        public virtual Signal<OnInitCategoryItemCommand> OnInitCategoryItem
        {
            get
            {
                return _OnInitCategoryItem;
            }
            set
            {
                _OnInitCategoryItem = value;
            }
        }
        
        public override void Bind()
        {
            // The base binding runs first, then this type's signals and properties are created
            // with this view model as owner.
            base.Bind();
            this.OnClickOnItem = new Signal<OnClickOnItemCommand>(this);
            this.OnInitCategoryItem = new Signal<OnInitCategoryItemCommand>(this);
            // Each P is named after its wrapper property, for example IsActive for
            // IsActiveProperty.
            this._IsActiveProperty = new P<bool>(this, "IsActive");
            this._CategoryNameProperty = new P<string>(this, "CategoryName");
            this._MasterHeroCategoryProperty = new P<MasterHeroCategory>(this, "MasterHeroCategory");
        }
        
        /// <summary>
        /// Sends a fresh OnClickOnItemCommand on every call; this throws before Bind, since the
        /// signal is still null.
        /// </summary>
        public virtual void ExecuteOnClickOnItem()
        {
            OnClickOnItem.OnNext(new OnClickOnItemCommand());
        }
        
        public virtual void ExecuteOnInitCategoryItem()
        {
            OnInitCategoryItem.OnNext(new OnInitCategoryItemCommand());
        }
        
        /// <summary>
        /// Lists both commands after the base entries, under the same names as the signals.
        /// ParameterType typeof(void) matches the parameterless Execute methods.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("OnClickOnItem", OnClickOnItem)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("OnInitCategoryItem", OnInitCategoryItem)
                    {
                        ParameterType = typeof(void),
                    });
        }
        
        /// <summary>
        /// Reads the backing fields, so it reports the P objects Bind created, or null entries if
        /// called before Bind.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CategoryNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MasterHeroCategoryProperty, false, false, false, false));
        }
    }
}
