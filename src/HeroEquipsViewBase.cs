/*
 * Connects a HeroEquipsViewModel to a Unity view. InitializeViewModel copies values set in the
 * inspector into the model. Bind then subscribes the view to the model's collection, properties
 * and commands, each behind its own toggle flag, and each subscription routes to an empty virtual
 * hook that a subclass overrides to react. The Execute methods go the other way, pushing new
 * command objects into the model's streams with the model as sender. The model must be assigned
 * before Bind or any Execute call, because each one reads it through the HeroEquips accessor.
 */
using UnityEngine;
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Views;
public partial class HeroEquipsViewBase : ViewBase {
    /// <summary>
    /// Starting values for the model's properties, which InitializeViewModel copies in. The two
    /// view references are not stored in the model as they are; the views' own view models are
    /// fetched from them.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public int _ChangeFlag;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public ViewBase _CurrentEquip;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public ViewBase _Hero;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public BagOfEquipUseCase _UseCase;
    /// <summary>
    /// Passed as the last argument of the matching BindProperty call in Bind. FormerlySerializedAs
    /// lets data saved under the attribute's name still load into this field.
    /// </summary>
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroonlyWhenChanged")]
    [UFGroup("Hero")]
    [HideInInspector()]
    protected bool _HeroOnlyWhenChanged;
    /// <summary>
    /// Bind ties this button and _OpenLeveUpEquipButton to the model's commands directly, not to
    /// hooks, so this view has no Executed method for either command.
    /// </summary>
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_TakeOffEquipOfHerobutton")]
    [UFGroup("TakeOffEquipOfHero")]
    [HideInInspector()]
    protected Button _TakeOffEquipOfHeroButton;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_UseCaseonlyWhenChanged")]
    [UFGroup("UseCase")]
    [HideInInspector()]
    protected bool _UseCaseOnlyWhenChanged;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenLeveUpEquipbutton")]
    [UFGroup("OpenLeveUpEquip")]
    [HideInInspector()]
    protected Button _OpenLeveUpEquipButton;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_ChangeFlagonlyWhenChanged")]
    [UFGroup("ChangeFlag")]
    [HideInInspector()]
    protected bool _ChangeFlagOnlyWhenChanged;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentEquiponlyWhenChanged")]
    [UFGroup("CurrentEquip")]
    [HideInInspector()]
    protected bool _CurrentEquipOnlyWhenChanged;
    /// <summary>
    /// Per-binding switches, all on by default. Turning one off in the inspector makes Bind skip
    /// that subscription, so its hook or button is never wired from here.
    /// </summary>
    [UFToggleGroup("Equips")]
    [HideInInspector()]
    public bool _BindEquips = true;
    [UFToggleGroup("SelectEquipInHeroEquips")]
    [HideInInspector()]
    public bool _BindSelectEquipInHeroEquips = true;
    [UFToggleGroup("Hero")]
    [HideInInspector()]
    public bool _BindHero = true;
    [UFToggleGroup("TakeOffEquipOfHero")]
    [HideInInspector()]
    public bool _BindTakeOffEquipOfHero = true;
    [UFToggleGroup("UseCase")]
    [HideInInspector()]
    public bool _BindUseCase = true;
    [UFToggleGroup("LoadEquipHeroDone")]
    [HideInInspector()]
    public bool _BindLoadEquipHeroDone = true;
    [UFToggleGroup("OpenLeveUpEquip")]
    [HideInInspector()]
    public bool _BindOpenLeveUpEquip = true;
    [UFToggleGroup("ChangeFlag")]
    [HideInInspector()]
    public bool _BindChangeFlag = true;
    [UFToggleGroup("CurrentEquip")]
    [HideInInspector()]
    public bool _BindCurrentEquip = true;

    /// <summary>
    /// Returns the base identifier unchanged and exists only as an override point.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType {
        get {
            return typeof(HeroEquipsViewModel);
        }
    }

    /// <summary>
    /// Typed access to the bound model. The direct cast throws InvalidCastException if a model of
    /// another type is bound, and it yields null before any model is assigned.
    /// </summary>
    public HeroEquipsViewModel HeroEquips {
        get {
            return ((HeroEquipsViewModel)(this.ViewModelObject));
        }
    }

    /// <summary>
    /// Base initialization runs first, then the inspector values overwrite the model's properties,
    /// so the scene's settings replace whatever the model held.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        HeroEquipsViewModel vModel = ((HeroEquipsViewModel)(model));
        vModel.ChangeFlag = this._ChangeFlag;
        // A missing view gives null. Otherwise the view's model is fetched and cast with as, so a
        // view holding some other model type also yields null instead of throwing. Unity's
        // overloaded == also treats a destroyed view as missing.
        vModel.CurrentEquip = (_CurrentEquip == null ? default(EquipInHeroViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(_CurrentEquip) as EquipInHeroViewModel);
        // default(ViewBase) is null, so this test matches the null test used for _CurrentEquip.
        vModel.Hero = (_Hero == default(ViewBase) ? default(HeroIconViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(_Hero) as HeroIconViewModel);
        vModel.UseCase = this._UseCase;
    }

    /// <summary>
    /// Calls base.Bind first, then adds each subscription whose toggle is on. Property bindings
    /// pass their OnlyWhenChanged flag through to BindProperty untouched.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if ((this._BindEquips == true)) {
            // Items added to or removed from the Equips collection are reported one at a time to
            // EquipsOnAdd and EquipsOnRemove.
            ViewBindings.BindCollection(this, HeroEquips.Equips, this.EquipsOnAdd, this.EquipsOnRemove);
        }
        if ((this._BindSelectEquipInHeroEquips == true)) {
            this.BindCommandExecuted<SelectEquipInHeroEquipsCommand>(HeroEquips.SelectEquipInHeroEquips, this.SelectEquipInHeroEquipsExecuted);
        }
        if ((this._BindHero == true)) {
            ViewBindings.BindProperty(this, HeroEquips.HeroProperty, this.HeroChanged, this._HeroOnlyWhenChanged);
        }
        if ((this._BindTakeOffEquipOfHero == true)) {
            this.BindButtonToCommand(this._TakeOffEquipOfHeroButton, HeroEquips.TakeOffEquipOfHero);
        }
        if ((this._BindUseCase == true)) {
            ViewBindings.BindProperty(this, HeroEquips.UseCaseProperty, this.UseCaseChanged, this._UseCaseOnlyWhenChanged);
        }
        if ((this._BindLoadEquipHeroDone == true)) {
            this.BindCommandExecuted<LoadEquipHeroDoneCommand>(HeroEquips.LoadEquipHeroDone, this.LoadEquipHeroDoneExecuted);
        }
        if ((this._BindOpenLeveUpEquip == true)) {
            this.BindButtonToCommand(this._OpenLeveUpEquipButton, HeroEquips.OpenLeveUpEquip);
        }
        if ((this._BindChangeFlag == true)) {
            ViewBindings.BindProperty(this, HeroEquips.ChangeFlagProperty, this.ChangeFlagChanged, this._ChangeFlagOnlyWhenChanged);
        }
        if ((this._BindCurrentEquip == true)) {
            ViewBindings.BindProperty(this, HeroEquips.CurrentEquipProperty, this.CurrentEquipChanged, this._CurrentEquipOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hooks called from the bindings in Bind. A subclass overrides the ones it needs; a hook
    /// whose toggle was off at Bind time is not called from here.
    /// </summary>
    public virtual void EquipsOnAdd(EquipInHeroViewModel arg1) {
    }

    public virtual void EquipsOnRemove(EquipInHeroViewModel arg1) {
    }

    public virtual void SelectEquipInHeroEquipsExecuted(SelectEquipInHeroEquipsCommand command) {
    }

    public virtual void HeroChanged(HeroIconViewModel arg1) {
    }

    public virtual void UseCaseChanged(BagOfEquipUseCase arg1) {
    }

    public virtual void LoadEquipHeroDoneExecuted(LoadEquipHeroDoneCommand command) {
    }

    public virtual void ChangeFlagChanged(int arg1) {
    }

    public virtual void CurrentEquipChanged(EquipInHeroViewModel arg1) {
    }

    /// <summary>
    /// Each Execute method builds a new command, sets the model as Sender and pushes it with
    /// OnNext. Any subscriber to that stream sees it, including a hook bound in Bind.
    /// </summary>
    public virtual void ExecuteLoadEquipHeroDone() {
        HeroEquips.LoadEquipHeroDone.OnNext(new LoadEquipHeroDoneCommand() {
            Sender = HeroEquips
        });
    }

    public virtual void ExecuteSelectEquipInHeroEquips() {
        HeroEquips.SelectEquipInHeroEquips.OnNext(new SelectEquipInHeroEquipsCommand() {
            Sender = HeroEquips
        });
    }

    public virtual void ExecuteOpenLeveUpEquip() {
        HeroEquips.OpenLeveUpEquip.OnNext(new OpenLeveUpEquipCommand() {
            Sender = HeroEquips
        });
    }

    /// <summary>
    /// LoadEquipHero has no binding in Bind, so no hook in this view runs when it is sent.
    /// </summary>
    public virtual void ExecuteLoadEquipHero() {
        HeroEquips.LoadEquipHero.OnNext(new LoadEquipHeroCommand() {
            Sender = HeroEquips
        });
    }

    public virtual void ExecuteTakeOffEquipOfHero() {
        HeroEquips.TakeOffEquipOfHero.OnNext(new TakeOffEquipOfHeroCommand() {
            Sender = HeroEquips
        });
    }

    /// <summary>
    /// Works like the parameterless overload but also carries the chosen equip as the command's
    /// Argument. The other overload leaves Argument at its default.
    /// </summary>
    public virtual void ExecuteSelectEquipInHeroEquips(EquipInHeroViewModel arg) {
        HeroEquips.SelectEquipInHeroEquips.OnNext(new SelectEquipInHeroEquipsCommand() {
            Sender = HeroEquips, 
            Argument = arg
        });
    }
}
