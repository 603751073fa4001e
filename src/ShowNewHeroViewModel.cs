/*
 * Backs a screen that shows a newly obtained hero, using an observable HeroAnimation property and
 * a CloseShowNewHero signal. Both are created in Bind, which must run before either is used. The
 * subclass carries plain fields for the title, the background name and skin data; these are not
 * registered as observable properties.
 */
using System.Collections.Generic;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowNewHeroViewModelBase : ViewModel {
    
    private P<HeroAnimationViewModel> _HeroAnimationProperty;
    
    private Signal<CloseShowNewHeroCommand> _CloseShowNewHero;
    public ShowNewHeroViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<HeroAnimationViewModel> HeroAnimationProperty {
        get {
            return _HeroAnimationProperty;
        }
        set {
            _HeroAnimationProperty = value;
        }
    }
    
    public virtual HeroAnimationViewModel HeroAnimation {
        get {
            return this.HeroAnimationProperty.Value;
        }
        set {
            this.HeroAnimationProperty.Value = value;
        }
    }
    
    public virtual Signal<CloseShowNewHeroCommand> CloseShowNewHero {
        get {
            return _CloseShowNewHero;
        }
        set {
            _CloseShowNewHero = value;
        }
    }
    
    /// <summary>
    /// The signal is created before the property. Both fields are null until this runs, so
    /// HeroAnimation and ExecuteCloseShowNewHero throw if used earlier.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.CloseShowNewHero = new Signal<CloseShowNewHeroCommand>(this);
        _HeroAnimationProperty = new P<HeroAnimationViewModel>(this, "HeroAnimation");
    }
    
    public virtual void ExecuteCloseShowNewHero() {
        this.CloseShowNewHero.OnNext(new CloseShowNewHeroCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("CloseShowNewHero", this.CloseShowNewHero) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The second flag is set because HeroAnimation holds a view model, as in the single-hero
        // gacha view model.
        list.Add(new ViewModelPropertyInfo(_HeroAnimationProperty, true, false, false, false));
    }
}

public class ShowNewHeroViewModel : ShowNewHeroViewModelBase {
    
    /// <summary>
    /// DEFAULT_BG and SKIN_SHOP_BG are the two background names defined here.
    /// </summary>
    public const string DEFAULT_BG = "GachaResult";
    
    public const string SKIN_SHOP_BG = "SkinShopBackground";
    
    /// <summary>
    /// Localize.Get runs in the field initializer, so the title is resolved once when the object is
    /// built and is not recomputed afterwards.
    /// </summary>
    public string Title = Localize.Get("ShowNewHero");
    
    public string Background = DEFAULT_BG;
    
    /// <summary>
    /// These start as empty strings rather than null, so they can be read safely before assignment.
    /// </summary>
    public string NewSkinHero = string.Empty;
    
    public string NewSkinHeroName = string.Empty;
    
    public UserHero UserHero;
    
    /// <summary>
    /// SkinHeroes stays null until it is assigned. SkinLoaded starts at 0 and RankUpNewSkin starts
    /// false.
    /// </summary>
    public List<string> SkinHeroes;
    
    public int SkinLoaded;
    
    public bool RankUpNewSkin;
    public ShowNewHeroViewModel(string id) : 
            base(id) {
    }
}
