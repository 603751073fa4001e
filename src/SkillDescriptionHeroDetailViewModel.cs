/*
 * Title is a plain field, not a bound property, so changing it triggers no binding update.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class SkillDescriptionHeroDetailViewModel : SkillDescriptionHeroDetailViewModelBase
{
    public string Title;
    
    public SkillDescriptionHeroDetailViewModel(string id) : 
            base(id)
    {
    }
}
