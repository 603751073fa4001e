/*
 * View for an enemy hero icon that leaves binding to its base class and ignores enemy changes.
 */
using uFrame.MVVM.ViewModels;

public class HeroEnemyIconView : HeroEnemyIconViewBase
{   
    public HeroEnemyIconView()
    {
    }

    public override void HeroEnemyChanged(HeroEnemy arg1)
    {
        
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
