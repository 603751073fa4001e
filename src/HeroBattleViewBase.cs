/*
 * Connects a battle hero's view model to its view. Bind first runs the ViewBase binding, then ties
 * each command and observable property of the HeroBattleViewModel to a virtual handler. Every
 * handler here has an empty body, so nothing happens until a subclass overrides it. The HeroBattle
 * accessor casts the stored view model each time it is read, so the view must be bound to a
 * HeroBattleViewModel.
 */
using Core.MVVM;
using UnityEngine;

/// <summary>
/// auto generated code, don't edit manual
/// </summary>
public class HeroBattleViewBase : ViewBase
{
	#region VIEWMODEL
	
	/// <summary>
	/// A direct cast of ViewBase's _viewModel, which throws InvalidCastException when another view
	/// model type is attached; a null view model passes the cast but makes Bind fail at its first
	/// member access.
	/// </summary>
	public HeroBattleViewModel HeroBattle { get { return (HeroBattleViewModel)_viewModel;} }
	#endregion
	
	#region BIND
	
	/// <summary>
	/// base.Bind runs before any hero binding, so whatever ViewBase sets up is in place first.
	/// </summary>
	public override void Bind()
	{
		base.Bind();

        // Each BindCommandExecuted pairs a command on the view model with the handler whose
        // parameter is that same command type; changing a command type means changing both the
        // type argument here and the handler signature.
        this.BindCommandExecuted<ChangeToSoulCommand>				(HeroBattle.ChangeToSoulCommand, ChangeToSoulExecuted);
		this.BindCommandExecuted<OutSeparateSpaceCommand>				(HeroBattle.OutSeparateSpaceCommand, OutSeparateSpaceExecuted);
		// BindProperty handlers receive the property value in the generic argument's type: float
		// for current HP and scale, int for direction and level, Vector3 for the view position,
		// and bool for the invisibility and visible-animation flags.
		this.BindProperty<float>(HeroBattle.CurrentHPProperty, CurrentHPChanged);
		this.BindCommandExecuted<RebornCommand>				(HeroBattle.RebornCommand, RebornExecuted);
		this.BindCommandExecuted<TiedUpCommand>				(HeroBattle.TiedUpCommand, TiedUpExecuted);
		this.BindProperty<int>(HeroBattle.DirectionProperty, DirectionChanged);
		this.BindCommandExecuted<AppearCommand>				(HeroBattle.AppearCommand, AppearExecuted);
		this.BindCommandExecuted<CreateBuffBattleCommand>				(HeroBattle.CreateBuffBattleCommand, CreateBuffBattleExecuted);
		this.BindCommandExecuted<CreateBuffBattleViewCommand>				(HeroBattle.CreateBuffBattleViewCommand, CreateBuffBattleViewExecuted);
		this.BindCommandExecuted<CreateEffectBattleCommand>				(HeroBattle.CreateEffectBattleCommand, CreateEffectBattleExecuted);
		this.BindCommandExecuted<ChangeTargetPositionWhenAttackCommand>				(HeroBattle.ChangeTargetPositionWhenAttackCommand, ChangeTargetPositionWhenAttackExecuted);
		this.BindProperty<Vector3>(HeroBattle.PositionViewProperty, PositionViewChanged);
		// Separate-space handling uses two commands: this one pushes the hero in, and
		// OutSeparateSpaceCommand, bound near the top, takes it out.
		this.BindCommandExecuted<PushHeroIntoSeparateSpaceCommand>				(HeroBattle.PushHeroIntoSeparateSpaceCommand, PushHeroIntoSeparateSpaceExecuted);
		this.BindProperty<bool>(HeroBattle.HasBuffInvisibleProperty, HasBuffInvisibleChanged);
		this.BindProperty<bool>(HeroBattle.IsVisibleAnimationProperty, IsVisibleAnimationChanged);
		this.BindCommandExecuted<ResumeAnimationCommand>				(HeroBattle.ResumeAnimationCommand, ResumeAnimationExecuted);
		this.BindCommandExecuted<SleepCommand>				(HeroBattle.SleepCommand, SleepExecuted);
		this.BindCommandExecuted<PauseAnimationCommand>				(HeroBattle.PauseAnimationCommand, PauseAnimationExecuted);
		this.BindCommandExecuted<AttackTargetCommand>				(HeroBattle.AttackTargetCommand, AttackTargetExecuted);
		this.BindCommandExecuted<CheerCommand>				(HeroBattle.CheerCommand, CheerExecuted);
		this.BindCommandExecuted<DeathCommand>				(HeroBattle.DeathCommand, DeathExecuted);
		this.BindCommandExecuted<HitCommand>				(HeroBattle.HitCommand, HitExecuted);
		this.BindCommandExecuted<IdleCommand>				(HeroBattle.IdleCommand, IdleExecuted);
		this.BindCommandExecuted<MoveCommand>				(HeroBattle.MoveCommand, MoveExecuted);
		this.BindCommandExecuted<CreateEffectBattleViewCommand>				(HeroBattle.CreateEffectBattleViewCommand, CreateEffectBattleViewExecuted);
		// Camera and skeleton pushes come as separate caster and target commands, each with its
		// own handler, so an override for one side does not react to the other.
		this.BindCommandExecuted<PushToCameraWorkCommand>				(HeroBattle.PushToCameraWorkCommand, PushToCameraWorkExecuted);
		this.BindCommandExecuted<StunCommand>				(HeroBattle.StunCommand, StunExecuted);
		this.BindCommandExecuted<PushCasterToCameraCommand>				(HeroBattle.PushCasterToCameraCommand, PushCasterToCameraExecuted);
		this.BindCommandExecuted<PushTargetToCameraCommand>				(HeroBattle.PushTargetToCameraCommand, PushTargetToCameraExecuted);
		this.BindCommandExecuted<LoadHealthBarCommand>				(HeroBattle.LoadHealthBarCommand, LoadHealthBarExecuted);
		this.BindProperty<float>(HeroBattle.ScaleProperty, ScaleChanged);
		this.BindProperty<int>(HeroBattle.LevelProperty, LevelChanged);
		this.BindCommandExecuted<PushCasterToBattleSkeletonCommand>				(HeroBattle.PushCasterToBattleSkeletonCommand, PushCasterToBattleSkeletonExecuted);
		this.BindCommandExecuted<PushTargetToBattleSkeletonCommand>				(HeroBattle.PushTargetToBattleSkeletonCommand, PushTargetToBattleSkeletonExecuted);
		this.BindCommandExecuted<JumpAnimationCommand>				(HeroBattle.JumpAnimationCommand, JumpAnimationExecuted);
		this.BindCommandExecuted<SetLoadOrUnloadSkeletonCommand>				(HeroBattle.SetLoadOrUnloadSkeletonCommand, SetLoadOrUnloadSkeletonExecuted);
		this.BindCommandExecuted<UpdatePositionWhenChangeFormationCommand>				(HeroBattle.UpdatePositionWhenChangeFormationCommand, UpdatePositionWhenChangeFormationExecuted);
	}

	/// <summary>
	/// Default handlers are empty, so any binding a subclass does not override is registered but
	/// does nothing; their order here differs from Bind, which does not change which handler a
	/// binding calls.
	/// </summary>
	public virtual void ChangeToSoulExecuted(ChangeToSoulCommand command){}
	public virtual void OutSeparateSpaceExecuted(OutSeparateSpaceCommand command){}
	public virtual void CurrentHPChanged(float arg1){}
	public virtual void RebornExecuted(RebornCommand command){}
	public virtual void TiedUpExecuted(TiedUpCommand command){}
	public virtual void DirectionChanged(int arg1){}
	public virtual void AppearExecuted(AppearCommand command){}
	public virtual void CreateBuffBattleExecuted(CreateBuffBattleCommand command){}
	public virtual void CreateBuffBattleViewExecuted(CreateBuffBattleViewCommand command){}
	public virtual void CreateEffectBattleExecuted(CreateEffectBattleCommand command){}
	public virtual void ChangeTargetPositionWhenAttackExecuted(ChangeTargetPositionWhenAttackCommand command){}
	public virtual void PositionViewChanged(Vector3 arg1){}
	public virtual void PushHeroIntoSeparateSpaceExecuted(PushHeroIntoSeparateSpaceCommand command){}
	public virtual void HasBuffInvisibleChanged(bool arg1){}
	public virtual void IsVisibleAnimationChanged(bool arg1){}
	public virtual void ResumeAnimationExecuted(ResumeAnimationCommand command){}
	public virtual void SleepExecuted(SleepCommand command){}
	public virtual void PauseAnimationExecuted(PauseAnimationCommand command){}
	public virtual void AttackTargetExecuted(AttackTargetCommand command){}
	public virtual void CheerExecuted(CheerCommand command){}
	public virtual void DeathExecuted(DeathCommand command){}
	public virtual void HitExecuted(HitCommand command){}
	public virtual void IdleExecuted(IdleCommand command){}
	public virtual void MoveExecuted(MoveCommand command){}
	public virtual void CreateEffectBattleViewExecuted(CreateEffectBattleViewCommand command){}
	public virtual void PushToCameraWorkExecuted(PushToCameraWorkCommand command){}
	public virtual void StunExecuted(StunCommand command){}
	public virtual void PushCasterToCameraExecuted(PushCasterToCameraCommand command){}
	public virtual void PushTargetToCameraExecuted(PushTargetToCameraCommand command){}
	public virtual void PushTargetToBattleSkeletonExecuted(PushTargetToBattleSkeletonCommand command){}
	public virtual void PushCasterToBattleSkeletonExecuted(PushCasterToBattleSkeletonCommand command){}
	public virtual void JumpAnimationExecuted(JumpAnimationCommand command){}
	public virtual void SetLoadOrUnloadSkeletonExecuted(SetLoadOrUnloadSkeletonCommand command){}
	public virtual void UpdatePositionWhenChangeFormationExecuted(UpdatePositionWhenChangeFormationCommand command){}
	public virtual void LoadHealthBarExecuted(LoadHealthBarCommand command){}
	public virtual void ScaleChanged(float arg1){}
	public virtual void LevelChanged(int arg1){}
	#endregion

}
