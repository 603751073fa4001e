/*
 * Adds plain, non-bound fields that the icon view reads directly. Interaction starts true, so
 * long-press works by default.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class SkillViewModel : SkillViewModelBase
{
    public 	bool IsPassiveSkill;
    public HeroType HeroType { get; set; }
    public string SkillName { get; set; }

    public float SkillCD { get; set; }

    public long SkillId;

    public bool Interaction = true;
    
    public SkillViewModel(string id) : 
            base(id)
    {
    }
}
