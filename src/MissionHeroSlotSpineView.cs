/*
 * Spine hero slot view for missions, where both overrides only defer to the base class.
 */
using uFrame.MVVM.ViewModels;
public class MissionHeroSlotSpineView : MissionHeroSlotSpineViewBase {
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    public override void Bind() {
        base.Bind();
    }
}
