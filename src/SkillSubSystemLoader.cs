/*
 * Concrete loader whose Load only calls the base, which does nothing.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class SkillSubSystemLoader : SkillSubSystemLoaderBase
{
    public SkillSubSystemLoader()
    {
    
    }
    
    public override void Load()
    {
        base.Load();
        
    }
}
