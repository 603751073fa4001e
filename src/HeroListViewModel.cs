/*
 * Holds the reactive state of the hero list screen on top of the hero box container: six
 * observable values, three collections and nine parameterless commands. Bind builds every signal,
 * value wrapper and collection, after the base binding; until then the backing fields are null.
 * Each Execute method pushes a fresh command through its signal. FillCommands and FillProperties
 * list those same commands and values by name so the framework can find them. CurrentTab is the
 * one piece of state kept outside this machinery.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// The hero list screen: the hero box of its container, the chosen hero's animation, skills and
/// skins, and the list's commands.
/// </summary>
[uFrame.Attributes.ViewModel()]
public class HeroListViewModel : HeroBoxContainerViewModel {

    /// <summary>
    /// It is the only single-value entry here that holds a view model, and the only one registered
    /// with its first flag set.
    /// </summary>
    private P<HeroAnimationViewModel> _MainHeroProperty;

    /// <summary>
    /// These are backing wrappers for the plain values. Each stays null until Bind creates it, and
    /// the value properties below read through it.
    /// </summary>
    private P<int> _TotalHeroProperty;

    private P<int> _CurrentSkinIndexProperty;

    private P<bool> _IsShowArrowSkinProperty;

    private P<bool> _IsLockButtonProperty;

    private P<int> _MaxHeroBoxSlotProperty;

    /// <summary>
    /// Skills and PassiveSkills hold view models, while HeroSkins holds master skin data rather
    /// than view models.
    /// </summary>
    private ModelCollection<SkillViewModel> _Skills;

    private ModelCollection<SkillViewModel> _PassiveSkills;

    private ModelCollection<MasterHeroSkin> _HeroSkins;

    /// <summary>
    /// There is one command signal for each Execute method below, and all are created in Bind with
    /// this view model as owner.
    /// </summary>
    private Signal<ChangeLeaderCommand> _ChangeLeader;

    private Signal<CloseCommonModelCommand> _CloseCommonModel;

    private Signal<OpenPopupHeroDetailCommand> _OpenPopupHeroDetail;

    private Signal<RemoveFromDeckCommand> _RemoveFromDeck;

    private Signal<LockHeroCommand> _LockHero;

    private Signal<ChangeHeroMaterialTabCommand> _ChangeHeroMaterialTab;

    private Signal<ExpandHeroBoxCommand> _ExpandHeroBox;

    private Signal<ChangeUserHeroSkinCommand> _ChangeUserHeroSkin;

    private Signal<ChangeHeroTabCommand> _ChangeHeroTab;

    /// <summary>
    /// The tab shown, a plain field: setting it tells no view.
    /// </summary>
    public MenuTabType CurrentTab;

    /// <summary>
    /// Only passes the id on; wrappers and signals are created in Bind, not here.
    /// </summary>
    public HeroListViewModel(string id) : base(id) {
    }

    /// <summary>
    /// Setting a wrapper property swaps the whole observable object, so anything subscribed to the
    /// old wrapper stops seeing changes. The value properties below read whichever wrapper is
    /// current.
    /// </summary>
    public virtual P<HeroAnimationViewModel> MainHeroProperty {
        get { return _MainHeroProperty; }
        set { _MainHeroProperty = value; }
    }

    public virtual P<int> TotalHeroProperty {
        get { return _TotalHeroProperty; }
        set { _TotalHeroProperty = value; }
    }

    public virtual P<int> CurrentSkinIndexProperty {
        get { return _CurrentSkinIndexProperty; }
        set { _CurrentSkinIndexProperty = value; }
    }

    public virtual P<bool> IsShowArrowSkinProperty {
        get { return _IsShowArrowSkinProperty; }
        set { _IsShowArrowSkinProperty = value; }
    }

    public virtual P<bool> IsLockButtonProperty {
        get { return _IsLockButtonProperty; }
        set { _IsLockButtonProperty = value; }
    }

    public virtual P<int> MaxHeroBoxSlotProperty {
        get { return _MaxHeroBoxSlotProperty; }
        set { _MaxHeroBoxSlotProperty = value; }
    }

    /// <summary>
    /// Value accessors read and write through the current wrapper. Used before Bind, they throw
    /// NullReferenceException because the wrapper is still null.
    /// </summary>
    public virtual HeroAnimationViewModel MainHero {
        get { return MainHeroProperty.Value; }
        set { MainHeroProperty.Value = value; }
    }

    public virtual int TotalHero {
        get { return TotalHeroProperty.Value; }
        set { TotalHeroProperty.Value = value; }
    }

    public virtual int CurrentSkinIndex {
        get { return CurrentSkinIndexProperty.Value; }
        set { CurrentSkinIndexProperty.Value = value; }
    }

    public virtual bool IsShowArrowSkin {
        get { return IsShowArrowSkinProperty.Value; }
        set { IsShowArrowSkinProperty.Value = value; }
    }

    public virtual bool IsLockButton {
        get { return IsLockButtonProperty.Value; }
        set { IsLockButtonProperty.Value = value; }
    }

    public virtual int MaxHeroBoxSlot {
        get { return MaxHeroBoxSlotProperty.Value; }
        set { MaxHeroBoxSlotProperty.Value = value; }
    }

    /// <summary>
    /// Collection accessors return the list objects themselves; a setter replaces the list rather
    /// than its contents.
    /// </summary>
    public virtual ModelCollection<SkillViewModel> Skills {
        get { return _Skills; }
        set { _Skills = value; }
    }

    public virtual ModelCollection<SkillViewModel> PassiveSkills {
        get { return _PassiveSkills; }
        set { _PassiveSkills = value; }
    }

    public virtual ModelCollection<MasterHeroSkin> HeroSkins {
        get { return _HeroSkins; }
        set { _HeroSkins = value; }
    }

    /// <summary>
    /// FillCommands passes the signal held at the time it runs, so replacing one afterward leaves
    /// the listed entry pointing to the old signal.
    /// </summary>
    public virtual Signal<ChangeLeaderCommand> ChangeLeader {
        get { return _ChangeLeader; }
        set { _ChangeLeader = value; }
    }

    public virtual Signal<CloseCommonModelCommand> CloseCommonModel {
        get { return _CloseCommonModel; }
        set { _CloseCommonModel = value; }
    }

    public virtual Signal<OpenPopupHeroDetailCommand> OpenPopupHeroDetail {
        get { return _OpenPopupHeroDetail; }
        set { _OpenPopupHeroDetail = value; }
    }

    public virtual Signal<RemoveFromDeckCommand> RemoveFromDeck {
        get { return _RemoveFromDeck; }
        set { _RemoveFromDeck = value; }
    }

    public virtual Signal<LockHeroCommand> LockHero {
        get { return _LockHero; }
        set { _LockHero = value; }
    }

    public virtual Signal<ChangeHeroMaterialTabCommand> ChangeHeroMaterialTab {
        get { return _ChangeHeroMaterialTab; }
        set { _ChangeHeroMaterialTab = value; }
    }

    public virtual Signal<ExpandHeroBoxCommand> ExpandHeroBox {
        get { return _ExpandHeroBox; }
        set { _ExpandHeroBox = value; }
    }

    public virtual Signal<ChangeUserHeroSkinCommand> ChangeUserHeroSkin {
        get { return _ChangeUserHeroSkin; }
        set { _ChangeUserHeroSkin = value; }
    }

    public virtual Signal<ChangeHeroTabCommand> ChangeHeroTab {
        get { return _ChangeHeroTab; }
        set { _ChangeHeroTab = value; }
    }

    /// <summary>
    /// Creates every signal, wrapper and collection fresh, so calling it again discards the old
    /// ones and leaves their subscribers behind.
    /// </summary>
    public override void Bind() {
        // The container's own state is bound first, before this class's members are built.
        base.Bind();
        ChangeLeader = new Signal<ChangeLeaderCommand>(this);
        CloseCommonModel = new Signal<CloseCommonModelCommand>(this);
        OpenPopupHeroDetail = new Signal<OpenPopupHeroDetailCommand>(this);
        RemoveFromDeck = new Signal<RemoveFromDeckCommand>(this);
        LockHero = new Signal<LockHeroCommand>(this);
        ChangeHeroMaterialTab = new Signal<ChangeHeroMaterialTabCommand>(this);
        ExpandHeroBox = new Signal<ExpandHeroBoxCommand>(this);
        ChangeUserHeroSkin = new Signal<ChangeUserHeroSkinCommand>(this);
        ChangeHeroTab = new Signal<ChangeHeroTabCommand>(this);
        // Each name string matches the value property the wrapper backs, for example "MainHero"
        // for MainHero.
        _MainHeroProperty = new P<HeroAnimationViewModel>(this, "MainHero");
        _TotalHeroProperty = new P<int>(this, "TotalHero");
        _CurrentSkinIndexProperty = new P<int>(this, "CurrentSkinIndex");
        _IsShowArrowSkinProperty = new P<bool>(this, "IsShowArrowSkin");
        _IsLockButtonProperty = new P<bool>(this, "IsLockButton");
        _MaxHeroBoxSlotProperty = new P<int>(this, "MaxHeroBoxSlot");
        // Collections are named after their accessors in the same way.
        _Skills = new ModelCollection<SkillViewModel>(this, "Skills");
        _PassiveSkills = new ModelCollection<SkillViewModel>(this, "PassiveSkills");
        _HeroSkins = new ModelCollection<MasterHeroSkin>(this, "HeroSkins");
    }

    /// <summary>
    /// Each Execute method sends a newly made command with no argument. Before Bind it throws
    /// NullReferenceException because the signal is still null.
    /// </summary>
    public virtual void ExecuteChangeLeader() {
        ChangeLeader.OnNext(new ChangeLeaderCommand());
    }

    public virtual void ExecuteCloseCommonModel() {
        CloseCommonModel.OnNext(new CloseCommonModelCommand());
    }

    public virtual void ExecuteOpenPopupHeroDetail() {
        OpenPopupHeroDetail.OnNext(new OpenPopupHeroDetailCommand());
    }

    public virtual void ExecuteRemoveFromDeck() {
        RemoveFromDeck.OnNext(new RemoveFromDeckCommand());
    }

    public virtual void ExecuteLockHero() {
        LockHero.OnNext(new LockHeroCommand());
    }

    public virtual void ExecuteChangeHeroMaterialTab() {
        ChangeHeroMaterialTab.OnNext(new ChangeHeroMaterialTabCommand());
    }

    public virtual void ExecuteExpandHeroBox() {
        ExpandHeroBox.OnNext(new ExpandHeroBoxCommand());
    }

    public virtual void ExecuteChangeUserHeroSkin() {
        ChangeUserHeroSkin.OnNext(new ChangeUserHeroSkinCommand());
    }

    public virtual void ExecuteChangeHeroTab() {
        ChangeHeroTab.OnNext(new ChangeHeroTabCommand());
    }

    /// <summary>
    /// Adds this class's nine commands after the base class's, each under the name of its accessor.
    /// Each uses typeof(void) as parameter type, since none takes an argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ChangeLeader", ChangeLeader) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("CloseCommonModel", CloseCommonModel) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenPopupHeroDetail", OpenPopupHeroDetail) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("RemoveFromDeck", RemoveFromDeck) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LockHero", LockHero) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ChangeHeroMaterialTab", ChangeHeroMaterialTab) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ExpandHeroBox", ExpandHeroBox) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ChangeUserHeroSkin", ChangeUserHeroSkin) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ChangeHeroTab", ChangeHeroTab) {ParameterType = typeof(void)});
    }

    /// <summary>
    /// Adds nine entries after the base ones, read from the backing fields when this runs.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Of the four flags, the first is set only on entries holding view models (MainHero,
        // Skills, PassiveSkills) and the second only on the three collections. The last two are
        // clear on every entry.
        list.Add(new ViewModelPropertyInfo(_MainHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TotalHeroProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentSkinIndexProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsShowArrowSkinProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsLockButtonProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MaxHeroBoxSlotProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Skills, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_PassiveSkills, true, true, false, false));
        // HeroSkins is a collection of master data rather than view models, so it has only the
        // second flag set.
        list.Add(new ViewModelPropertyInfo(_HeroSkins, false, true, false, false));
    }
}
