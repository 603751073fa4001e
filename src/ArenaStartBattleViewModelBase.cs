/*
 * Holds a collection of hero animation view models and four parameterless signals for closing,
 * loading heroes, playing and showing a start-of-battle sequence. Bind creates the signals and the
 * collection. The accessors, Execute helpers and Fill methods read the fields directly, so Bind
 * must come first. Each Execute helper fires its signal with a fresh command that has no payload.
 * The Fill methods publish the four commands and the one collection by name.
 */
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;

public class ArenaStartBattleViewModelBase : ViewModel
{
    
    private ModelCollection<HeroAnimationViewModel> _HeroAnimations;
    
    private Signal<CloseArenaStartBattleCommand> _CloseArenaStartBattle;
    
    private Signal<LoadHerosCommand> _LoadHeros;
    
    private Signal<PlayArenaStartBattleCommand> _PlayArenaStartBattle;
    
    private Signal<ShowArenaStartBattleCommand> _ShowArenaStartBattle;
    
    public ArenaStartBattleViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual ModelCollection<HeroAnimationViewModel> HeroAnimations
    {
        get
        {
            return this._HeroAnimations;
        }
        set
        {
            this._HeroAnimations = value;
        }
    }
    
    public virtual Signal<CloseArenaStartBattleCommand> CloseArenaStartBattle
    {
        get
        {
            return this._CloseArenaStartBattle;
        }
        set
        {
            this._CloseArenaStartBattle = value;
        }
    }
    
    public virtual Signal<LoadHerosCommand> LoadHeros
    {
        get
        {
            return this._LoadHeros;
        }
        set
        {
            this._LoadHeros = value;
        }
    }
    
    public virtual Signal<PlayArenaStartBattleCommand> PlayArenaStartBattle
    {
        get
        {
            return this._PlayArenaStartBattle;
        }
        set
        {
            this._PlayArenaStartBattle = value;
        }
    }
    
    public virtual Signal<ShowArenaStartBattleCommand> ShowArenaStartBattle
    {
        get
        {
            return this._ShowArenaStartBattle;
        }
        set
        {
            this._ShowArenaStartBattle = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this.CloseArenaStartBattle = new Signal<CloseArenaStartBattleCommand>(this);
        this.LoadHeros = new Signal<LoadHerosCommand>(this);
        this.PlayArenaStartBattle = new Signal<PlayArenaStartBattleCommand>(this);
        this.ShowArenaStartBattle = new Signal<ShowArenaStartBattleCommand>(this);
        // HeroAnimations starts empty on every Bind, and it is the only member registered in
        // FillProperties.
        this._HeroAnimations = new ModelCollection<HeroAnimationViewModel>(this, "HeroAnimations");
    }
    
    public virtual void ExecuteCloseArenaStartBattle()
    {
        // Each helper builds a new command on every call with no argument, which matches the
        // typeof(void) entries in FillCommands.
        this.CloseArenaStartBattle.OnNext(new CloseArenaStartBattleCommand());
    }
    
    public virtual void ExecuteLoadHeros()
    {
        this.LoadHeros.OnNext(new LoadHerosCommand());
    }
    
    public virtual void ExecutePlayArenaStartBattle()
    {
        this.PlayArenaStartBattle.OnNext(new PlayArenaStartBattleCommand());
    }
    
    public virtual void ExecuteShowArenaStartBattle()
    {
        this.ShowArenaStartBattle.OnNext(new ShowArenaStartBattleCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Each entry pairs a name with the signal from Bind, so entries added before Bind would
        // carry null signals.
        list.Add(new ViewModelCommandInfo("CloseArenaStartBattle", this.CloseArenaStartBattle) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadHeros", this.LoadHeros) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("PlayArenaStartBattle", this.PlayArenaStartBattle) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ShowArenaStartBattle", this.ShowArenaStartBattle) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Both of the first two flags are set, as for the ModelCollection members of the other
        // view models here.
        list.Add(new ViewModelPropertyInfo(this._HeroAnimations, true, true, false, false));
    }
}
