/*
 * Adds plain, non-notifying fields to the generated base: a loading counter, a System.Type and an
 * IDisposable handle.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class HomeManagerViewModel : HomeManagerViewModelBase {
    public int NumberLoading;
    public System.Type CurrentType;
    public System.IDisposable DisposableHome;
    #region Constructors
    public HomeManagerViewModel(string id) : base (id) {
    }
    #endregion
    #region Public Properties
    #endregion Public Properties
}
