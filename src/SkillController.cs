/*
 * Concrete skill controller; both overrides only defer to the base, which wires the signals to
 * these hooks.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Services;

public class SkillController : SkillControllerBase
{
    public override void InitializeSkill(SkillViewModel viewModel)
    {
        
        base.InitializeSkill(viewModel);
    }
    
    
    public override void OnInitSkill(SkillViewModel viewModel)
    {
        base.OnInitSkill(viewModel);
    }
}
