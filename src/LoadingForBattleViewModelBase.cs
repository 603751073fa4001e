/*
 * Tracks loading progress as two observable ints, current and complete, and holds a hero animation
 * view model. Two commands exist: one takes no argument, and one carries a LoadingBattleType in
 * its command's Argument. Bind creates all three P objects and both Signals, and it must run
 * before any wrapper property or Execute method is used. FillCommands records the typed parameter
 * for LoadDataForLoading. FillProperties sets the first flag only for HeroLoading, the one
 * property whose type is a view model.
 */
using UnityEngine;

using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class LoadingForBattleViewModelBase : ViewModel
{
    private P<int> _CurrentProcessProperty;
    private P<int> _CompleteProcessProperty;
    private P<HeroAnimationViewModel> _HeroLoadingProperty;
    private Signal<LoadHeroAnimationLoadingCommand> _LoadHeroAnimationLoading;
    private Signal<LoadDataForLoadingCommand> _LoadDataForLoading;
    public LoadingForBattleViewModelBase(string id) : base(id)
    {
    }
    public virtual P<int> CurrentProcessProperty
    {
        get { return _CurrentProcessProperty; }
        set { _CurrentProcessProperty = value; }
    }
    public virtual P<int> CompleteProcessProperty
    {
        get { return _CompleteProcessProperty; }
        set { _CompleteProcessProperty = value; }
    }
    public virtual P<HeroAnimationViewModel> HeroLoadingProperty
    {
        get { return _HeroLoadingProperty; }
        set { _HeroLoadingProperty = value; }
    }
    /// <summary>
    /// Nothing here keeps CurrentProcess within zero and CompleteProcess; any int is stored exactly
    /// as given.
    /// </summary>
    public virtual int CurrentProcess
    {
        get { return CurrentProcessProperty.Value; }
        set { CurrentProcessProperty.Value = value; }
    }
    public virtual int CompleteProcess
    {
        get { return CompleteProcessProperty.Value; }
        set { CompleteProcessProperty.Value = value; }
    }
    public virtual HeroAnimationViewModel HeroLoading
    {
        get { return HeroLoadingProperty.Value; }
        set { HeroLoadingProperty.Value = value; }
    }
    public virtual Signal<LoadHeroAnimationLoadingCommand> LoadHeroAnimationLoading
    {
        get { return _LoadHeroAnimationLoading; }
        set { _LoadHeroAnimationLoading = value; }
    }
    public virtual Signal<LoadDataForLoadingCommand> LoadDataForLoading
    {
        get { return _LoadDataForLoading; }
        set { _LoadDataForLoading = value; }
    }
    public override void Bind()
    {
        base.Bind();
        LoadHeroAnimationLoading = new Signal<LoadHeroAnimationLoadingCommand>(this);
        LoadDataForLoading = new Signal<LoadDataForLoadingCommand>(this);
        _CurrentProcessProperty = new P<int>(this, "CurrentProcess");
        _CompleteProcessProperty = new P<int>(this, "CompleteProcess");
        _HeroLoadingProperty = new P<HeroAnimationViewModel>(this, "HeroLoading");
    }
    public virtual void ExecuteLoadHeroAnimationLoading()
    {
        LoadHeroAnimationLoading.OnNext(new LoadHeroAnimationLoadingCommand());
    }
    public virtual void ExecuteLoadDataForLoading(LoadingBattleType argument)
    {
        // The battle type reaches subscribers only through the command's Argument field. Nothing
        // is stored on the view model, so the subclass's LoadingBattleType is not updated by this
        // call.
        LoadDataForLoading.OnNext(new LoadDataForLoadingCommand() { Argument = argument});
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadHeroAnimationLoading", LoadHeroAnimationLoading) { ParameterType = typeof (void)});
        // ParameterType must agree with the Argument type set in ExecuteLoadDataForLoading, so
        // here it is LoadingBattleType rather than void.
        list.Add(new ViewModelCommandInfo("LoadDataForLoading", LoadDataForLoading) { ParameterType = typeof (LoadingBattleType)});
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CurrentProcessProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CompleteProcessProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroLoadingProperty, true, false, false, false));
    }
}
