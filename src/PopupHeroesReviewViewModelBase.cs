/*
 * Holds the current hero icon and a hero box as observable view model properties, and offers three
 * parameterless commands: play review, close and load all heroes. Bind creates both P objects and
 * all three Signals. The CurrentHero and HeroBox wrappers and the Execute methods all go through
 * those objects, so they depend on Bind having run. The Fill methods publish the commands with a
 * void parameter type and both properties with the first flag set, as for the other
 * view-model-typed properties.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class PopupHeroesReviewViewModelBase : ViewModel
{
    private P<HeroIconViewModel> _CurrentHeroProperty;
    private P<HeroBoxViewModel> _HeroBoxProperty;
    private Signal<PlayReviewCommand> _PlayReview;
    private Signal<ClosePopupHeroesReviewCommand> _ClosePopupHeroesReview;
    private Signal<LoadAllHeroCommand> _LoadAllHero;
    public PopupHeroesReviewViewModelBase(string id) : base(id)
    {
    }
    public virtual P<HeroIconViewModel> CurrentHeroProperty
    {
        get { return _CurrentHeroProperty; }
        set { _CurrentHeroProperty = value; }
    }
    public virtual P<HeroBoxViewModel> HeroBoxProperty
    {
        get { return _HeroBoxProperty; }
        set { _HeroBoxProperty = value; }
    }
    /// <summary>
    /// Setting CurrentHero replaces only the icon held by the P object; it does not touch
    /// HeroesAreSelected in the subclass.
    /// </summary>
    public virtual HeroIconViewModel CurrentHero
    {
        get { return CurrentHeroProperty.Value; }
        set { CurrentHeroProperty.Value = value; }
    }
    public virtual HeroBoxViewModel HeroBox
    {
        get { return HeroBoxProperty.Value; }
        set { HeroBoxProperty.Value = value; }
    }
    public virtual Signal<PlayReviewCommand> PlayReview
    {
        get { return _PlayReview; }
        set { _PlayReview = value; }
    }
    public virtual Signal<ClosePopupHeroesReviewCommand> ClosePopupHeroesReview
    {
        get { return _ClosePopupHeroesReview; }
        set { _ClosePopupHeroesReview = value; }
    }
    public virtual Signal<LoadAllHeroCommand> LoadAllHero
    {
        get { return _LoadAllHero; }
        set { _LoadAllHero = value; }
    }
    public override void Bind()
    {
        base.Bind();
        // Signals are set through their virtual properties while the P objects go straight to
        // their fields, so an overridden Signal setter runs here but an overridden property setter
        // does not.
        PlayReview = new Signal<PlayReviewCommand>(this);
        ClosePopupHeroesReview = new Signal<ClosePopupHeroesReviewCommand>(this);
        LoadAllHero = new Signal<LoadAllHeroCommand>(this);
        _CurrentHeroProperty = new P<HeroIconViewModel>(this, "CurrentHero");
        _HeroBoxProperty = new P<HeroBoxViewModel>(this, "HeroBox");
    }
    public virtual void ExecutePlayReview()
    {
        PlayReview.OnNext(new PlayReviewCommand());
    }
    public virtual void ExecuteClosePopupHeroesReview()
    {
        ClosePopupHeroesReview.OnNext(new ClosePopupHeroesReviewCommand());
    }
    public virtual void ExecuteLoadAllHero()
    {
        LoadAllHero.OnNext(new LoadAllHeroCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("PlayReview", PlayReview) { ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("ClosePopupHeroesReview", ClosePopupHeroesReview) { ParameterType = typeof (void)});
        list.Add(new ViewModelCommandInfo("LoadAllHero", LoadAllHero) { ParameterType = typeof (void)});
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CurrentHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroBoxProperty, true, false, false, false));
    }
}
