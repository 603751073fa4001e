/*
 * Extends the hero icon view model with the state and commands of an animated hero. It adds a view
 * position and scale, active and passive skill collections, and thirteen signals for layer order,
 * pausing, animation and skin changes, loading, tinting, skill icons, special effects, completion
 * and unloading. Bind chains to the inherited Bind before creating its own members, and
 * FillCommands and FillProperties likewise append after the base entries. Each Execute method
 * wraps its argument, if any, in a new command's Argument and pushes it through its signal to
 * whatever subscribes.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

#region View
/// <summary>
/// Inheriting from HeroIconViewModel means an instance can be stored wherever a HeroIconViewModel
/// is expected, for example in the leader icon properties of the change-leader popup.
/// </summary>
public class HeroAnimationViewModelBase : HeroIconViewModel {

    private P<Vector3> _PositionViewProperty;

    private P<float> _ScaleViewProperty;

    /// <summary>
    /// Bind assigns a new collection to this field, so a reference read before a later Bind keeps
    /// pointing at the old collection.
    /// </summary>
    private ModelCollection<SkillViewModel> _Skills;

    private ModelCollection<SkillViewModel> _PassiveSkills;

    private Signal<OnChangeLayerRenderCommand> _OnChangeLayerRender;

    private Signal<OnPauseAnimationCommand> _OnPauseAnimation;

    private Signal<OnChangeAnimationCommand> _OnChangeAnimation;

    private Signal<OnLoadDefaultAnimationCommand> _OnLoadDefaultAnimation;

    private Signal<OnLoadMasterAnimationCommand> _OnLoadMasterAnimation;

    private Signal<OnChangeSkinCommand> _OnChangeSkin;

    private Signal<OnLoadAnimationCommand> _OnLoadAnimation;

    private Signal<OnTintColorCommand> _OnTintColor;

    private Signal<OnInitSkillIconCommand> _OnInitSkillIcon;

    private Signal<OnShowEffectSpecialCommand> _OnShowEffectSpecial;

    private Signal<OnAnimationCompleteCommand> _OnAnimationComplete;

    private Signal<OnLoadCompleteCommand> _OnLoadComplete;

    private Signal<OnUnloadAnimationCommand> _OnUnloadAnimation;

    public HeroAnimationViewModelBase(string id) : base(id) {
    }

    public virtual P<Vector3> PositionViewProperty {
        get { return _PositionViewProperty; }
        set { _PositionViewProperty = value; }
    }

    public virtual P<float> ScaleViewProperty {
        get { return _ScaleViewProperty; }
        set { _ScaleViewProperty = value; }
    }

    /// <summary>
    /// Vector3 is a struct, so this getter returns a copy. Changing a component of the returned
    /// vector does not update the property; assign a whole new Vector3 instead.
    /// </summary>
    public virtual Vector3 PositionView {
        get { return PositionViewProperty.Value; }
        set { PositionViewProperty.Value = value; }
    }

    public virtual float ScaleView {
        get { return ScaleViewProperty.Value; }
        set { ScaleViewProperty.Value = value; }
    }

    public virtual ModelCollection<SkillViewModel> Skills {
        get { return _Skills; }
        set { _Skills = value; }
    }

    public virtual ModelCollection<SkillViewModel> PassiveSkills {
        get { return _PassiveSkills; }
        set { _PassiveSkills = value; }
    }

    public virtual Signal<OnChangeLayerRenderCommand> OnChangeLayerRender {
        get { return _OnChangeLayerRender; }
        set { _OnChangeLayerRender = value; }
    }

    public virtual Signal<OnPauseAnimationCommand> OnPauseAnimation {
        get { return _OnPauseAnimation; }
        set { _OnPauseAnimation = value; }
    }

    public virtual Signal<OnChangeAnimationCommand> OnChangeAnimation {
        get { return _OnChangeAnimation; }
        set { _OnChangeAnimation = value; }
    }

    public virtual Signal<OnLoadDefaultAnimationCommand> OnLoadDefaultAnimation {
        get { return _OnLoadDefaultAnimation; }
        set { _OnLoadDefaultAnimation = value; }
    }

    public virtual Signal<OnLoadMasterAnimationCommand> OnLoadMasterAnimation {
        get { return _OnLoadMasterAnimation; }
        set { _OnLoadMasterAnimation = value; }
    }

    public virtual Signal<OnChangeSkinCommand> OnChangeSkin {
        get { return _OnChangeSkin; }
        set { _OnChangeSkin = value; }
    }

    public virtual Signal<OnLoadAnimationCommand> OnLoadAnimation {
        get { return _OnLoadAnimation; }
        set { _OnLoadAnimation = value; }
    }

    public virtual Signal<OnTintColorCommand> OnTintColor {
        get { return _OnTintColor; }
        set { _OnTintColor = value; }
    }

    public virtual Signal<OnInitSkillIconCommand> OnInitSkillIcon {
        get { return _OnInitSkillIcon; }
        set { _OnInitSkillIcon = value; }
    }

    public virtual Signal<OnShowEffectSpecialCommand> OnShowEffectSpecial {
        get { return _OnShowEffectSpecial; }
        set { _OnShowEffectSpecial = value; }
    }

    public virtual Signal<OnAnimationCompleteCommand> OnAnimationComplete {
        get { return _OnAnimationComplete; }
        set { _OnAnimationComplete = value; }
    }

    public virtual Signal<OnLoadCompleteCommand> OnLoadComplete {
        get { return _OnLoadComplete; }
        set { _OnLoadComplete = value; }
    }

    public virtual Signal<OnUnloadAnimationCommand> OnUnloadAnimation {
        get { return _OnUnloadAnimation; }
        set { _OnUnloadAnimation = value; }
    }

    /// <summary>
    /// base.Bind runs first so the inherited hero icon members exist before these are created.
    /// Signals are assigned through their virtual setters, while properties and collections go
    /// straight to their fields.
    /// </summary>
    public override void Bind() {
        base.Bind();
        OnChangeLayerRender = new Signal<OnChangeLayerRenderCommand >(this);
        OnPauseAnimation = new Signal<OnPauseAnimationCommand >(this);
        OnChangeAnimation = new Signal<OnChangeAnimationCommand >(this);
        OnLoadDefaultAnimation = new Signal<OnLoadDefaultAnimationCommand >(this);
        OnLoadMasterAnimation = new Signal<OnLoadMasterAnimationCommand >(this);
        OnChangeSkin = new Signal<OnChangeSkinCommand >(this);
        OnLoadAnimation = new Signal<OnLoadAnimationCommand >(this);
        OnTintColor = new Signal<OnTintColorCommand >(this);
        OnInitSkillIcon = new Signal<OnInitSkillIconCommand >(this);
        OnShowEffectSpecial = new Signal<OnShowEffectSpecialCommand >(this);
        OnAnimationComplete = new Signal<OnAnimationCompleteCommand >(this);
        OnLoadComplete = new Signal<OnLoadCompleteCommand >(this);
        OnUnloadAnimation = new Signal<OnUnloadAnimationCommand >(this);
        _PositionViewProperty = new P<Vector3 >(this, "PositionView");
        _ScaleViewProperty = new P<float >(this, "ScaleView");
        // Both skill collections are new instances after each Bind, so any items added before a
        // repeated Bind are not in the new collections.
        _Skills = new ModelCollection<SkillViewModel >(this, "Skills");
        _PassiveSkills = new ModelCollection<SkillViewModel >(this, "PassiveSkills");
    }

    /// <summary>
    /// Each call allocates a new command and copies the parameter into Argument, so subscribers
    /// receive the value without any command object being reused between calls.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender(SkeletonLayerOrder argument) {
        OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand() {Argument = argument});
    }

    public virtual void ExecuteOnPauseAnimation(bool argument) {
        OnPauseAnimation.OnNext(new OnPauseAnimationCommand() {Argument = argument});
    }

    public virtual void ExecuteOnChangeAnimation(string argument) {
        OnChangeAnimation.OnNext(new OnChangeAnimationCommand() {Argument = argument});
    }

    /// <summary>
    /// The three load commands take different argument types: MasterHeroBase here, MasterSkinAvatar
    /// and HeroBase below. Choosing the Execute method therefore also chooses which type reaches
    /// subscribers.
    /// </summary>
    public virtual void ExecuteOnLoadDefaultAnimation(MasterHeroBase argument) {
        OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand() {Argument = argument});
    }

    public virtual void ExecuteOnLoadMasterAnimation(MasterSkinAvatar argument) {
        OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand() {Argument = argument});
    }

    public virtual void ExecuteOnChangeSkin(string argument) {
        OnChangeSkin.OnNext(new OnChangeSkinCommand() {Argument = argument});
    }

    public virtual void ExecuteOnLoadAnimation(HeroBase argument) {
        OnLoadAnimation.OnNext(new OnLoadAnimationCommand() {Argument = argument});
    }

    /// <summary>
    /// Color is a struct, so the command holds its own copy of the tint, and later changes to the
    /// caller's variable do not affect it.
    /// </summary>
    public virtual void ExecuteOnTintColor(Color argument) {
        OnTintColor.OnNext(new OnTintColorCommand() {Argument = argument});
    }

    public virtual void ExecuteOnInitSkillIcon() {
        OnInitSkillIcon.OnNext(new OnInitSkillIconCommand());
    }

    public virtual void ExecuteOnShowEffectSpecial() {
        OnShowEffectSpecial.OnNext(new OnShowEffectSpecialCommand());
    }

    /// <summary>
    /// Unlike OnLoadComplete, this completion command carries a string Argument, passed straight
    /// from the caller, null included.
    /// </summary>
    public virtual void ExecuteOnAnimationComplete(string argument) {
        OnAnimationComplete.OnNext(new OnAnimationCompleteCommand() {Argument = argument});
    }

    public virtual void ExecuteOnLoadComplete() {
        OnLoadComplete.OnNext(new OnLoadCompleteCommand());
    }

    public virtual void ExecuteOnUnloadAnimation() {
        OnUnloadAnimation.OnNext(new OnUnloadAnimationCommand());
    }

    /// <summary>
    /// Each ParameterType mirrors the parameter of the matching Execute method, for example
    /// SkeletonLayerOrder for OnChangeLayerRender and Color for OnTintColor. The four commands
    /// whose Execute methods take no parameter register void, so changing an Execute signature
    /// means changing its entry here too.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnChangeLayerRender", OnChangeLayerRender){
            ParameterType = typeof(SkeletonLayerOrder)});
        list.Add(new ViewModelCommandInfo("OnPauseAnimation", OnPauseAnimation){
            ParameterType = typeof(bool)});
        list.Add(new ViewModelCommandInfo("OnChangeAnimation", OnChangeAnimation){
            ParameterType = typeof(string)});
        list.Add(new ViewModelCommandInfo("OnLoadDefaultAnimation", OnLoadDefaultAnimation){
            ParameterType = typeof(MasterHeroBase)});
        list.Add(new ViewModelCommandInfo("OnLoadMasterAnimation", OnLoadMasterAnimation){
            ParameterType = typeof(MasterSkinAvatar)});
        list.Add(new ViewModelCommandInfo("OnChangeSkin", OnChangeSkin){
            ParameterType = typeof(string)});
        list.Add(new ViewModelCommandInfo("OnLoadAnimation", OnLoadAnimation){
            ParameterType = typeof(HeroBase)});
        list.Add(new ViewModelCommandInfo("OnTintColor", OnTintColor){
            ParameterType = typeof(Color)});
        list.Add(new ViewModelCommandInfo("OnInitSkillIcon", OnInitSkillIcon){
            ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnShowEffectSpecial", OnShowEffectSpecial){
            ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnAnimationComplete", OnAnimationComplete){
            ParameterType = typeof(string)});
        list.Add(new ViewModelCommandInfo("OnLoadComplete", OnLoadComplete){
            ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnUnloadAnimation", OnUnloadAnimation){
            ParameterType = typeof(void)});
    }

    /// <summary>
    /// The inherited hero icon entries come first, then the four added by this class, in the order
    /// they appear below.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._PositionViewProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ScaleViewProperty, false, false, false, false));
        // Only the two skill collections have the first and second flags set. The position and
        // scale entries have all four flags false.
        list.Add(new ViewModelPropertyInfo(this._Skills, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._PassiveSkills, true, true, false, false));
    }
}

/// <summary>
/// Its ten public fields are plain fields rather than P&lt;T&gt; properties. They are not listed by
/// FillProperties, writing them notifies nobody, and they start as false, zero or null after
/// construction.
/// </summary>
public class HeroAnimationViewModel : HeroAnimationViewModelBase {
    public bool IsFlip;
    public bool IsShowMaxAttribute;
    public UserHero CurrentUserHero;
    public bool IsSpecial;
    public bool IsRarityHight;
    public bool QueueOnLoad;
    public bool IsDisableSelfActive;
    public bool IsEffectVisible;
    public Int32 CurrentSpineIndex;
    public HeroBase HeroBase;
    public HeroAnimationViewModel(string id) : base(id) {
    }
}
#endregion
