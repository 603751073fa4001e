/*
 * Declares one selectable motion entry with an IsSelect flag, a Name string, and a
 * SelectThisMotion signal that sends an empty command when ExecuteSelectThisMotion is called. Bind
 * creates the signal and both wrappers, so the typed accessors and the Fill methods need it to
 * have run.
 */
using uFrame.MVVM.ViewModels;

public class ReviewMotionViewModelBase : ViewModel
{
    
    private P<bool> _IsSelectProperty;
    
    private P<string> _NameProperty;
    
    private Signal<SelectThisMotionCommand> _SelectThisMotion;
    
        public ReviewMotionViewModelBase(string id) : 
                base(id)
        {
        }
        
    /// <summary>
    /// is select
    /// </summary>
    public virtual P<bool> IsSelectProperty
    {
        get
        {
            return _IsSelectProperty;
        }
        set
        {
            _IsSelectProperty = value;
        }
    }
    
    public virtual P<string> NameProperty
    {
        get
        {
            return _NameProperty;
        }
        set
        {
            _NameProperty = value;
        }
    }
    
        /// <summary>
        /// is select
        /// </summary>
    public virtual bool IsSelect
    {
        get
        {
            return this.IsSelectProperty.Value;
        }
        set
        {
            this.IsSelectProperty.Value = value;
        }
    }
    
    public virtual string Name
    {
        get
        {
            return this.NameProperty.Value;
        }
        set
        {
            this.NameProperty.Value = value;
        }
    }
    
    public virtual Signal<SelectThisMotionCommand> SelectThisMotion
    {
        get
        {
            return _SelectThisMotion;
        }
        set
        {
            _SelectThisMotion = value;
        }
    }
    
        public override void Bind()
        {
            base.Bind();
            // The signal goes through its virtual setter, while the two wrappers are written
            // straight to their fields.
            this.SelectThisMotion = new Signal<SelectThisMotionCommand>(this);
            this._IsSelectProperty = new P<bool>(this, "IsSelect");
            this._NameProperty = new P<string>(this, "Name");
        }
        
        public virtual void ExecuteSelectThisMotion()
        {
            // Nothing here sets IsSelect, so sending the command does not by itself change the
            // flag.
            this.SelectThisMotion.OnNext(new SelectThisMotionCommand());
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SelectThisMotion", this.SelectThisMotion) { ParameterType= typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Both entries are plain value properties, so all four flags are false, unlike the
            // view-model typed entries in the screen view models.
            list.Add(new ViewModelPropertyInfo(this._IsSelectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
        }
}
