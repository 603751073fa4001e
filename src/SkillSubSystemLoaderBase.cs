/*
 * Each controller property returns the injected instance when one was set. Otherwise it creates
 * one from the container on first read and keeps it. LoadAsync yields, registers the three
 * controllers in a fixed order, then yields again.
 */
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using System.Collections;
using uFrame.MVVM;

/// <summary>
/// Creates and registers the skill controllers in the container.
/// </summary>
public class SkillSubSystemLoaderBase : uFrame.Kernel.SystemLoader
{
    private SkillDescriptionHeroDetailController _SkillDescriptionHeroDetailController;
    private SkillController _SkillController;
    private HeroSkillIconController _HeroSkillIconController;
    public SkillSubSystemLoaderBase()
    {
    
    
    }
    
    [Inject]
    public virtual SkillDescriptionHeroDetailController SkillDescriptionHeroDetailController
    {
        get
        {
            // A null field triggers creation, whether it was never injected or was set to null, so
            // the getter never hands back an unset field.
            if (_SkillDescriptionHeroDetailController == null)
            {
                _SkillDescriptionHeroDetailController = Container.CreateInstance(typeof(SkillDescriptionHeroDetailController)) as SkillDescriptionHeroDetailController;
            }
            return _SkillDescriptionHeroDetailController;
        }
        set
        {
            _SkillDescriptionHeroDetailController = value;
        }
    }
    
    [Inject]
    public virtual SkillController SkillController
    {
        get
        {
            if (_SkillController == null)
            {
                _SkillController = Container.CreateInstance(typeof(SkillController)) as SkillController;
            }
            return _SkillController;
        }
        set
        {
            _SkillController = value;
        }
    }
    
    [Inject]
    public virtual HeroSkillIconController HeroSkillIconController
    {
        get
        {
            if (_HeroSkillIconController == null)
            {
                _HeroSkillIconController = Container.CreateInstance(typeof(HeroSkillIconController)) as HeroSkillIconController;
            }
            return _HeroSkillIconController;
        }
        set
        {
            _HeroSkillIconController = value;
        }
    }
    
    /// <summary>
    /// Synchronous loading does nothing; all registration happens in LoadAsync.
    /// </summary>
    public override void Load()
    {
    
    }
    
    public override IEnumerator LoadAsync()
    {
        yield return null;
        // Each registration reads the property, so any controller not injected is created right
        // here.
        Container.RegisterController<SkillDescriptionHeroDetailController>(this.SkillDescriptionHeroDetailController);
        Container.RegisterController<SkillController>(this.SkillController);
        Container.RegisterController<HeroSkillIconController>(this.HeroSkillIconController);
        yield return null;
    }
}
