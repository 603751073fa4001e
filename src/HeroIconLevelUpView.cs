/*
 * Level-up hero icon view that leaves binding to its base class and ignores visibility and index
 * changes.
 */
using uFrame.MVVM.ViewModels;

public class HeroIconLevelUpView : HeroIconLevelUpViewBase
{
    public HeroIconLevelUpView()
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

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void VisibleChanged(bool arg1)
    {
        
        
    }

	public override void IndexChanged (int arg1)
	{
		
	}

}
