/*
 * News menu view model that also carries a SettingPanelView reference in a public field.
 */
using uFrame.MVVM.ViewModels;
using UniRx;


public class NewsMenuViewModel : NewsMenuViewModelBase
{
    public SettingPanelView SettingPanel;

    public NewsMenuViewModel(string id) : base(id)
    {
    }
}
