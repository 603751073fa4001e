/*
 * Row view for guild search results. Both overrides only call the base implementation.
 */
using uFrame.MVVM.ViewModels;

public class GuildSearchRowView : GuildSearchRowViewBase
{
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

}
