/*
 * Observable state of the skin screen: a child view model for the hero icon and one for the
 * animation, a collection of skin items, and two commands, change-skin carrying a SkinType and an
 * argument-free init. Bind creates the wrappers, collection and signals, and the plain HeroIcon
 * and HeroAnimation properties go through the wrappers' Value, so they need Bind to have run.
 * ExecuteOnHeroChangeSkin packs its argument into the command, and the controller reads it back
 * from command.Argument.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine.EventSystems;

public class HeroSkinViewModelBase : ViewModel
{
    /// <summary>
    /// Null until Bind; HeroSkinController checks the plain HeroAnimation and HeroIcon values for
    /// null, which assumes these wrappers already exist.
    /// </summary>
    private P<HeroIconViewModel> _HeroIconProperty;

    private P<HeroAnimationViewModel> _HeroAnimationProperty;

    private ModelCollection<HeroSkinItemViewModel> _SkinItemList;

    private Signal<OnHeroChangeSkinCommand> _OnHeroChangeSkin;

    private Signal<OnInitHeroSkinModelCommand> _OnInitHeroSkinModel;

    public HeroSkinViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<HeroIconViewModel> HeroIconProperty
    {
        get
        {
            return _HeroIconProperty;
        }
        set
        {
            _HeroIconProperty = value;
        }
    }

    public virtual P<HeroAnimationViewModel> HeroAnimationProperty
    {
        get
        {
            return _HeroAnimationProperty;
        }
        set
        {
            _HeroAnimationProperty = value;
        }
    }

    public virtual HeroIconViewModel HeroIcon
    {
        get
        {
            return HeroIconProperty.Value;
        }
        set
        {
            HeroIconProperty.Value = value;
        }
    }

    public virtual HeroAnimationViewModel HeroAnimation
    {
        get
        {
            return HeroAnimationProperty.Value;
        }
        set
        {
            HeroAnimationProperty.Value = value;
        }
    }

    public virtual ModelCollection<HeroSkinItemViewModel> SkinItemList
    {
        get
        {
            return _SkinItemList;
        }
        set
        {
            _SkinItemList = value;
        }
    }

    public virtual Signal<OnHeroChangeSkinCommand> OnHeroChangeSkin
    {
        get
        {
            return _OnHeroChangeSkin;
        }
        set
        {
            _OnHeroChangeSkin = value;
        }
    }

    public virtual Signal<OnInitHeroSkinModelCommand> OnInitHeroSkinModel
    {
        get
        {
            return _OnInitHeroSkinModel;
        }
        set
        {
            _OnInitHeroSkinModel = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        
        this.OnHeroChangeSkin = new Signal<OnHeroChangeSkinCommand>(this);
        this.OnInitHeroSkinModel = new Signal<OnInitHeroSkinModelCommand>(this);

        this._HeroIconProperty = new P<HeroIconViewModel>(this, "HeroIcon");

        this._HeroAnimationProperty = new P<HeroAnimationViewModel>(this, "HeroAnimation");

        // The controller clears this collection on every init command, so items added before an
        // init are dropped by it.
        this._SkinItemList = new ModelCollection<HeroSkinItemViewModel>(this, "SkinItemList");
    }

    public virtual void ExecuteOnHeroChangeSkin(SkinType argument)
    {
        // For an argument x, the command carries Argument x, and the controller then passes
        // x.ToString() to the animation child's change-skin command.
        this.OnHeroChangeSkin.OnNext(new OnHeroChangeSkinCommand() { Argument = argument });
    }

    public virtual void ExecuteOnInitHeroSkinModel()
    {
        this.OnInitHeroSkinModel.OnNext(new OnInitHeroSkinModelCommand());
    }

    protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ParameterType records SkinType for the change command and void for init, matching the
        // two Execute signatures.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnHeroChangeSkin", this.OnHeroChangeSkin) { ParameterType = typeof(SkinType) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnInitHeroSkinModel", this.OnInitHeroSkinModel) { ParameterType = typeof(void) });
    }

    protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The two child view models and the item list pass true as the first flag, and the list
        // alone also sets the second.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HeroIconProperty, true, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HeroAnimationProperty, true, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SkinItemList, true, true, false, false));
    }
}
