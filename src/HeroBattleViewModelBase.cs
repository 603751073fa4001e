/*
 * Declares the battle hero view model's observable state and its command entry points, which at
 * this level only store values and pass commands on. InitViewModel first runs the inherited setup.
 * It then builds one Signal per command, with its MainCallback pointed at the matching virtual
 * handler, and finally creates each PropertyChange backing field. Callers use the typed Execute
 * overloads, which hand the command to that Signal. The handlers here are empty, so behavior comes
 * from overrides, and no wrapper property may be touched before InitViewModel has run.
 */
using Core.MVVM;
using UniRx;
using UnityEngine;
using Core;

/// <summary>
/// The attribute pairs this view model with HeroBattleView; the class itself holds no reference to
/// the view.
/// </summary>
[ViewModel (typeof(HeroBattleView))]
public class HeroBattleViewModelBase : LeaderBattleViewModel
{
    /// <summary>
    /// Backing observable for IsVisibleAnimation. It stays null until InitViewModel, so reading or
    /// writing the wrapper earlier throws NullReferenceException. Writing this field's Value
    /// directly skips any override of the virtual wrapper.
    /// </summary>
    public PropertyChange<bool> IsVisibleAnimationProperty;
    public virtual bool IsVisibleAnimation {
        get { return IsVisibleAnimationProperty.Value; }
        set { IsVisibleAnimationProperty.Value = value; }
    }
    
    /// <summary>
    /// Kept apart from IsVisibleAnimation: nothing in this class derives one flag from the other,
    /// so whoever changes visibility has to set both.
    /// </summary>
    public PropertyChange<bool> HasBuffInvisibleProperty;
    public virtual bool HasBuffInvisible {
        get { return HasBuffInvisibleProperty.Value; }
        set { HasBuffInvisibleProperty.Value = value; }
    }

    /// <summary>
    /// Must run before any Execute call or property access, since every signal and backing field is
    /// assigned only here. Running it again swaps in fresh objects, so code still holding the
    /// earlier ones will not see later values or commands.
    /// </summary>
    public override void InitViewModel ()
    {
        // The inherited setup goes first so that members declared by the base view model exist
        // before this class adds its own.
        base.InitViewModel ();
        // Each MainCallback is a delegate over a virtual method of this instance, so it dispatches
        // to the most derived override. A subclass changes a command's behavior by overriding the
        // handler, without rewiring the signal.
        PushHeroIntoSeparateSpaceCommand = new Signal<PushHeroIntoSeparateSpaceCommand> (this);
        PushHeroIntoSeparateSpaceCommand.MainCallback = PushHeroIntoSeparateSpace;
        ChangeTargetPositionWhenAttackCommand = new Signal<ChangeTargetPositionWhenAttackCommand> (this);
        ChangeTargetPositionWhenAttackCommand.MainCallback = ChangeTargetPositionWhenAttack;
        OutSeparateSpaceCommand = new Signal<OutSeparateSpaceCommand> (this);
        OutSeparateSpaceCommand.MainCallback = OutSeparateSpace;
        AppearCommand = new Signal<AppearCommand> (this);
        AppearCommand.MainCallback = Appear;
        ChangeToSoulCommand = new Signal<ChangeToSoulCommand> (this);
        ChangeToSoulCommand.MainCallback = ChangeToSoul;
        RebornCommand = new Signal<RebornCommand> (this);
        RebornCommand.MainCallback = Reborn;
        PauseAnimationCommand = new Signal<PauseAnimationCommand> (this);
        PauseAnimationCommand.MainCallback = PauseAnimation;
        TiedUpCommand = new Signal<TiedUpCommand> (this);
        TiedUpCommand.MainCallback = TiedUp;
        SleepCommand = new Signal<SleepCommand> (this);
        SleepCommand.MainCallback = Sleep;
        ResumeAnimationCommand = new Signal<ResumeAnimationCommand> (this);
        ResumeAnimationCommand.MainCallback = ResumeAnimation;
        IdleCommand = new Signal<IdleCommand> (this);
        IdleCommand.MainCallback = Idle;
        MoveCommand = new Signal<MoveCommand> (this);
        MoveCommand.MainCallback = Move;
        AttackTargetCommand = new Signal<AttackTargetCommand> (this);
        AttackTargetCommand.MainCallback = AttackTarget;
        DeathCommand = new Signal<DeathCommand> (this);
        DeathCommand.MainCallback = Death;
        HitCommand = new Signal<HitCommand> (this);
        HitCommand.MainCallback = Hit;
        CheerCommand = new Signal<CheerCommand> (this);
        CheerCommand.MainCallback = Cheer;
        CreateBuffBattleCommand = new Signal<CreateBuffBattleCommand> (this);
        CreateBuffBattleCommand.MainCallback = CreateBuffBattle;
        CreateEffectBattleCommand = new Signal<CreateEffectBattleCommand> (this);
        CreateEffectBattleCommand.MainCallback = CreateEffectBattle;
        CreateBuffBattleViewCommand = new Signal<CreateBuffBattleViewCommand> (this);
        CreateBuffBattleViewCommand.MainCallback = CreateBuffBattleView;
        CreateEffectBattleViewCommand = new Signal<CreateEffectBattleViewCommand> (this);
        CreateEffectBattleViewCommand.MainCallback = CreateEffectBattleView;
        PushToCameraWorkCommand = new Signal<PushToCameraWorkCommand> (this);
        PushToCameraWorkCommand.MainCallback = PushToCameraWork;
        StunCommand = new Signal<StunCommand> (this);
        StunCommand.MainCallback = Stun;
        PushTargetToCameraCommand = new Signal<PushTargetToCameraCommand> (this);
        PushTargetToCameraCommand.MainCallback = PushTargetToCamera;
        PushCasterToCameraCommand = new Signal<PushCasterToCameraCommand> (this);
        PushCasterToCameraCommand.MainCallback = PushCasterToCamera;
        LoadHealthBarCommand = new Signal<LoadHealthBarCommand> (this);
        LoadHealthBarCommand.MainCallback = LoadHealthBar;
        EnableHealthBarCommand = new Signal<EnableHealthBarCommand> (this);
        EnableHealthBarCommand.MainCallback = EnableHealthBar;
        DisableHealthBarCommand = new Signal<DisableHealthBarCommand> (this);
        DisableHealthBarCommand.MainCallback = DisableHealthBar;
        DestroyHealthBarCommand = new Signal<DestroyHealthBarCommand> (this);
        DestroyHealthBarCommand.MainCallback = DestroyHealthBar;
        PushCasterToBattleSkeletonCommand = new Signal<PushCasterToBattleSkeletonCommand> (this);
        PushCasterToBattleSkeletonCommand.MainCallback = PushCasterToBattleSkeleton;
        PushTargetToBattleSkeletonCommand = new Signal<PushTargetToBattleSkeletonCommand> (this);
        PushTargetToBattleSkeletonCommand.MainCallback = PushTargetToBattleSkeleton;
        JumpAnimationCommand = new Signal<JumpAnimationCommand> (this);
        JumpAnimationCommand.MainCallback = JumpAnimation;
        SetLoadOrUnloadSkeletonCommand = new Signal<SetLoadOrUnloadSkeletonCommand> (this);
        SetLoadOrUnloadSkeletonCommand.MainCallback = SetLoadOrUnloadSkeleton;
        UpdatePositionWhenChangeFormationCommand = new Signal<UpdatePositionWhenChangeFormationCommand> (this);
        UpdatePositionWhenChangeFormationCommand.MainCallback = UpdatePositionWhenChangeFormation;
        // Backing fields are created after all signals. This includes PositionView, Velocity,
        // State, Scale and Level, whose declarations sit lower in the class. A new property added
        // anywhere below must also be created here, or its wrapper will throw.
        IsVisibleAnimationProperty = new PropertyChange<bool> ();
        HasBuffInvisibleProperty = new PropertyChange<bool> ();
        PositionViewProperty = new PropertyChange<UnityEngine.Vector3> ();
        IsPlayerProperty = new PropertyChange<bool> ();
        VelocityProperty = new PropertyChange<UnityEngine.Vector3> ();
        StateProperty = new PropertyChange<HeroBattleState> ();
        ScaleProperty = new PropertyChange<float> ();
        LevelProperty = new PropertyChange<int> ();
    }
    
    /// <summary>
    /// PositionView and Velocity are separate values, and no code here advances PositionView from
    /// Velocity, so any movement step has to write both itself.
    /// </summary>
    public PropertyChange<UnityEngine.Vector3> PositionViewProperty;
    public virtual UnityEngine.Vector3 PositionView {
        get { return PositionViewProperty.Value; }
        set { PositionViewProperty.Value = value; }
    }
    
    /// <summary>
    /// A plain flag with no command tied to it; setting it does not re-run or rewire any handler in
    /// this class.
    /// </summary>
    public PropertyChange<bool> IsPlayerProperty;
    public virtual bool IsPlayer {
        get { return IsPlayerProperty.Value; }
        set { IsPlayerProperty.Value = value; }
    }
    
    public PropertyChange<UnityEngine.Vector3> VelocityProperty;
    public virtual UnityEngine.Vector3 Velocity {
        get { return VelocityProperty.Value; }
        set { VelocityProperty.Value = value; }
    }
    
    /// <summary>
    /// None of the handlers below update State, since they are all empty here; an override that
    /// moves the hero into a new phase must assign State itself.
    /// </summary>
    public PropertyChange<HeroBattleState> StateProperty;
    public virtual HeroBattleState State {
        get { return StateProperty.Value; }
        set { StateProperty.Value = value; }
    }
    
    /// <summary>
    /// Every command below follows this pattern: a public Signal field, an empty virtual handler
    /// the signal calls back into, and an Execute overload chosen by the command's static type.
    /// </summary>
    public Signal<PushHeroIntoSeparateSpaceCommand> PushHeroIntoSeparateSpaceCommand;
    public virtual void PushHeroIntoSeparateSpace (PushHeroIntoSeparateSpaceCommand command)
    {
    }

    /// <summary>
    /// Execute adds nothing of its own and only forwards to the signal. Calling it before
    /// InitViewModel throws, because the signal field is still null.
    /// </summary>
    public virtual void Execute (PushHeroIntoSeparateSpaceCommand command)
    {
        PushHeroIntoSeparateSpaceCommand.Invoke (command);
    }
    
    public Signal<ChangeTargetPositionWhenAttackCommand> ChangeTargetPositionWhenAttackCommand;
    public virtual void ChangeTargetPositionWhenAttack (ChangeTargetPositionWhenAttackCommand command)
    {
    }

    public virtual void Execute (ChangeTargetPositionWhenAttackCommand command)
    {
        ChangeTargetPositionWhenAttackCommand.Invoke (command);
    }
    
    /// <summary>
    /// OutSeparateSpace is not checked against an earlier PushHeroIntoSeparateSpace, since no flag
    /// here records that the hero entered that space.
    /// </summary>
    public Signal<OutSeparateSpaceCommand> OutSeparateSpaceCommand;
    public virtual void OutSeparateSpace (OutSeparateSpaceCommand command)
    {
    }

    public virtual void Execute (OutSeparateSpaceCommand command)
    {
        OutSeparateSpaceCommand.Invoke (command);
    }
    
    /// <summary>
    /// Appear does not touch IsVisibleAnimation or HasBuffInvisible here; an override that shows
    /// the hero must set those flags as needed.
    /// </summary>
    public Signal<AppearCommand> AppearCommand;
    public virtual void Appear (AppearCommand command)
    {
    }

    public virtual void Execute (AppearCommand command)
    {
        AppearCommand.Invoke (command);
    }
    
    /// <summary>
    /// No range is enforced on Scale, so zero or negative values pass straight to the backing
    /// field.
    /// </summary>
    public PropertyChange<float> ScaleProperty;
    public virtual float Scale {
        get { return ScaleProperty.Value; }
        set { ScaleProperty.Value = value; }
    }
    
    /// <summary>
    /// No state here links ChangeToSoul to Reborn. Either may arrive in any order, and each reaches
    /// its handler whatever State holds.
    /// </summary>
    public Signal<ChangeToSoulCommand> ChangeToSoulCommand;
    public virtual void ChangeToSoul (ChangeToSoulCommand command)
    {
    }

    public virtual void Execute (ChangeToSoulCommand command)
    {
        ChangeToSoulCommand.Invoke (command);
    }
    
    public Signal<RebornCommand> RebornCommand;
    public virtual void Reborn (RebornCommand command)
    {
    }

    public virtual void Execute (RebornCommand command)
    {
        RebornCommand.Invoke (command);
    }
    
    /// <summary>
    /// PauseAnimation and ResumeAnimation keep no pause count or flag here. A resume with no prior
    /// pause, or two pauses in a row, each simply reach their handler.
    /// </summary>
    public Signal<PauseAnimationCommand> PauseAnimationCommand;
    public virtual void PauseAnimation (PauseAnimationCommand command)
    {
    }

    public virtual void Execute (PauseAnimationCommand command)
    {
        PauseAnimationCommand.Invoke (command);
    }
    
    /// <summary>
    /// TiedUp, Sleep and Stun are separate commands with no shared state here, and none of them
    /// cancels another at this level.
    /// </summary>
    public Signal<TiedUpCommand> TiedUpCommand;
    public virtual void TiedUp (TiedUpCommand command)
    {
    }

    public virtual void Execute (TiedUpCommand command)
    {
        TiedUpCommand.Invoke (command);
    }
    
    public Signal<SleepCommand> SleepCommand;
    public virtual void Sleep (SleepCommand command)
    {
    }

    public virtual void Execute (SleepCommand command)
    {
        SleepCommand.Invoke (command);
    }
    
    public Signal<ResumeAnimationCommand> ResumeAnimationCommand;
    public virtual void ResumeAnimation (ResumeAnimationCommand command)
    {
    }

    public virtual void Execute (ResumeAnimationCommand command)
    {
        ResumeAnimationCommand.Invoke (command);
    }
    
    /// <summary>
    /// Idle, Move and AttackTarget do not write State or Velocity in this base; overrides carry any
    /// movement or state change.
    /// </summary>
    public Signal<IdleCommand> IdleCommand;
    public virtual void Idle (IdleCommand command)
    {
    }

    public virtual void Execute (IdleCommand command)
    {
        IdleCommand.Invoke (command);
    }
    
    public Signal<MoveCommand> MoveCommand;
    public virtual void Move (MoveCommand command)
    {
    }

    public virtual void Execute (MoveCommand command)
    {
        MoveCommand.Invoke (command);
    }
    
    public Signal<AttackTargetCommand> AttackTargetCommand;
    public virtual void AttackTarget (AttackTargetCommand command)
    {
    }

    public virtual void Execute (AttackTargetCommand command)
    {
        AttackTargetCommand.Invoke (command);
    }
    
    /// <summary>
    /// Death sets nothing here, not even State or visibility; its override decides what dying
    /// changes on this view model.
    /// </summary>
    public Signal<DeathCommand> DeathCommand;
    public virtual void Death (DeathCommand command)
    {
    }

    public virtual void Execute (DeathCommand command)
    {
        DeathCommand.Invoke (command);
    }
    
    public Signal<HitCommand> HitCommand;
    public virtual void Hit (HitCommand command)
    {
    }

    public virtual void Execute (HitCommand command)
    {
        HitCommand.Invoke (command);
    }
    
    public Signal<CheerCommand> CheerCommand;
    public virtual void Cheer (CheerCommand command)
    {
    }

    public virtual void Execute (CheerCommand command)
    {
        CheerCommand.Invoke (command);
    }
    
    /// <summary>
    /// CreateBuffBattle and CreateBuffBattleView are separate commands, as are the two effect
    /// commands. Invoking one never triggers its partner here, so callers that need both must send
    /// both.
    /// </summary>
    public Signal<CreateBuffBattleCommand> CreateBuffBattleCommand;
    public virtual void CreateBuffBattle (CreateBuffBattleCommand command)
    {
    }

    public virtual void Execute (CreateBuffBattleCommand command)
    {
        CreateBuffBattleCommand.Invoke (command);
    }
    
    public Signal<CreateEffectBattleCommand> CreateEffectBattleCommand;
    public virtual void CreateEffectBattle (CreateEffectBattleCommand command)
    {
    }

    public virtual void Execute (CreateEffectBattleCommand command)
    {
        CreateEffectBattleCommand.Invoke (command);
    }
    
    public Signal<CreateBuffBattleViewCommand> CreateBuffBattleViewCommand;
    public virtual void CreateBuffBattleView (CreateBuffBattleViewCommand command)
    {
    }

    public virtual void Execute (CreateBuffBattleViewCommand command)
    {
        CreateBuffBattleViewCommand.Invoke (command);
    }
    
    public Signal<CreateEffectBattleViewCommand> CreateEffectBattleViewCommand;
    public virtual void CreateEffectBattleView (CreateEffectBattleViewCommand command)
    {
    }

    public virtual void Execute (CreateEffectBattleViewCommand command)
    {
        CreateEffectBattleViewCommand.Invoke (command);
    }
    
    /// <summary>
    /// PushToCameraWork, PushTargetToCamera and PushCasterToCamera are three independent commands,
    /// and none of them records the caster or target on this view model.
    /// </summary>
    public Signal<PushToCameraWorkCommand> PushToCameraWorkCommand;
    public virtual void PushToCameraWork (PushToCameraWorkCommand command)
    {
    }

    public virtual void Execute (PushToCameraWorkCommand command)
    {
        PushToCameraWorkCommand.Invoke (command);
    }
    
    public Signal<StunCommand> StunCommand;
    public virtual void Stun (StunCommand command)
    {
    }

    public virtual void Execute (StunCommand command)
    {
        StunCommand.Invoke (command);
    }
    
    public Signal<PushTargetToCameraCommand> PushTargetToCameraCommand;
    public virtual void PushTargetToCamera (PushTargetToCameraCommand command)
    {
    }

    public virtual void Execute (PushTargetToCameraCommand command)
    {
        PushTargetToCameraCommand.Invoke (command);
    }
    
    public Signal<PushCasterToCameraCommand> PushCasterToCameraCommand;
    public virtual void PushCasterToCamera (PushCasterToCameraCommand command)
    {
    }

    public virtual void Execute (PushCasterToCameraCommand command)
    {
        PushCasterToCameraCommand.Invoke (command);
    }
    
    /// <summary>
    /// The four health bar commands have no enforced order here. Enable, Disable or Destroy can be
    /// executed before Load and will still reach their handlers.
    /// </summary>
    public Signal<LoadHealthBarCommand> LoadHealthBarCommand;
    public virtual void LoadHealthBar (LoadHealthBarCommand command)
    {
    }

    public virtual void Execute (LoadHealthBarCommand command)
    {
        LoadHealthBarCommand.Invoke (command);
    }
    
    public Signal<EnableHealthBarCommand> EnableHealthBarCommand;
    public virtual void EnableHealthBar (EnableHealthBarCommand command)
    {
    }

    public virtual void Execute (EnableHealthBarCommand command)
    {
        EnableHealthBarCommand.Invoke (command);
    }
    
    public Signal<DisableHealthBarCommand> DisableHealthBarCommand;
    public virtual void DisableHealthBar (DisableHealthBarCommand command)
    {
    }

    public virtual void Execute (DisableHealthBarCommand command)
    {
        DisableHealthBarCommand.Invoke (command);
    }
    
    public Signal<DestroyHealthBarCommand> DestroyHealthBarCommand;
    public virtual void DestroyHealthBar (DestroyHealthBarCommand command)
    {
    }

    public virtual void Execute (DestroyHealthBarCommand command)
    {
        DestroyHealthBarCommand.Invoke (command);
    }
    
    /// <summary>
    /// Like the camera pushes above, the caster and target skeleton pushes keep no record here of
    /// what was pushed.
    /// </summary>
    public Signal<PushCasterToBattleSkeletonCommand> PushCasterToBattleSkeletonCommand;
    public virtual void PushCasterToBattleSkeleton (PushCasterToBattleSkeletonCommand command)
    {
    }

    public virtual void Execute (PushCasterToBattleSkeletonCommand command)
    {
        PushCasterToBattleSkeletonCommand.Invoke (command);
    }
    
    public Signal<PushTargetToBattleSkeletonCommand> PushTargetToBattleSkeletonCommand;
    public virtual void PushTargetToBattleSkeleton (PushTargetToBattleSkeletonCommand command)
    {
    }

    public virtual void Execute (PushTargetToBattleSkeletonCommand command)
    {
        PushTargetToBattleSkeletonCommand.Invoke (command);
    }
    
    public Signal<JumpAnimationCommand> JumpAnimationCommand;
    public virtual void JumpAnimation (JumpAnimationCommand command)
    {
    }

    public virtual void Execute (JumpAnimationCommand command)
    {
        JumpAnimationCommand.Invoke (command);
    }
    
    /// <summary>
    /// A single command covers both loading and unloading. Which one applies is up to the command
    /// object and the handler override, since nothing here reads it.
    /// </summary>
    public Signal<SetLoadOrUnloadSkeletonCommand> SetLoadOrUnloadSkeletonCommand;
    public virtual void SetLoadOrUnloadSkeleton (SetLoadOrUnloadSkeletonCommand command)
    {
    }

    public virtual void Execute (SetLoadOrUnloadSkeletonCommand command)
    {
        SetLoadOrUnloadSkeletonCommand.Invoke (command);
    }
    
    /// <summary>
    /// UpdatePositionWhenChangeFormation does not write PositionView here; an override has to apply
    /// the new position.
    /// </summary>
    public Signal<UpdatePositionWhenChangeFormationCommand> UpdatePositionWhenChangeFormationCommand;
    public virtual void UpdatePositionWhenChangeFormation (UpdatePositionWhenChangeFormationCommand command)
    {
    }

    public virtual void Execute (UpdatePositionWhenChangeFormationCommand command)
    {
        UpdatePositionWhenChangeFormationCommand.Invoke (command);
    }
    
    /// <summary>
    /// Level is declared last, yet its backing field is still created in InitViewModel with the
    /// others; no range is enforced on it.
    /// </summary>
    public PropertyChange<int> LevelProperty;
    public virtual int Level {
        get { return LevelProperty.Value; }
        set { LevelProperty.Value = value; }
    }
}
