/// <summary>
/// Stores a hero, an optional skill and eight boolean flags named for parts to verify. The
/// constructor sets every flag to true except IsVerifySkill. VerifyLikeHero copies all eight flags
/// from another instance but leaves Hero and Skill untouched, so one instance can adopt another's
/// choices while keeping its own targets.
/// </summary>
public class HeroVerify
{
    public HeroVerify()
    {
        IsVerifySkeleton = true;
        IsVerifyHeroIcon = true;
        IsVerifySkillIcon = true;
        IsVerifyVoice = true;
        IsVerifyAnimator = true;
        IsVerifyAllSkill = true;
        IsVerifyPrefab = true;
        IsVerifySkill = false;
    }

    public HeroBase Hero { get; set; }
    public bool IsVerifySkeleton { get; set; }
    public bool IsVerifyHeroIcon { get; set; }
    public bool IsVerifySkillIcon { get; set; }
    public bool IsVerifyVoice { get; set; }
    public bool IsVerifyAnimator { get; set; }
    public bool IsVerifyPrefab { get; set; }
    public bool IsVerifyAllSkill { get; set; }
    public bool IsVerifySkill { get; set; }
    public MasterSkillBase Skill { get; set; }
    
    public void VerifyLikeHero(HeroVerify parent)
    {
        IsVerifySkeleton = parent.IsVerifySkeleton;
        IsVerifyHeroIcon = parent.IsVerifyHeroIcon;
        IsVerifySkillIcon = parent.IsVerifySkillIcon;
        IsVerifyVoice = parent.IsVerifyVoice;
        IsVerifyAnimator = parent.IsVerifyAnimator;
        IsVerifyAllSkill = parent.IsVerifyAllSkill;
        IsVerifyPrefab = parent.IsVerifyPrefab;
        IsVerifySkill = parent.IsVerifySkill;
    }
}
