/*
 * Extends the generated base with plain fields that raise no change notifications: counters,
 * flags, a UserDeck and an IDisposable. MaxHero defaults to 5, and the three lists are created
 * empty, so they are not null after construction.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class HomePageViewModel : HomePageViewModelBase {
    public int MaxHero = 5;
    public System.Collections.Generic.List<UserHero> UserHeroes = new System.Collections.Generic.List<UserHero>();
    public System.Collections.Generic.List<int> IndexHeroes = new System.Collections.Generic.List<int>();
    public System.Collections.Generic.List<HeroAnimationViewModel> HeroListDone = new System.Collections.Generic.List<HeroAnimationViewModel>();
    public int NumberHeroAdded;
    public int LoadingMulti;
    public bool HeroLoadDone;
    public bool ViewDestroy;
    public UserDeck UserDeck;
    public System.IDisposable Disposable;
    #region Constructors
    public HomePageViewModel(string id) : base (id) {
    }
    #endregion
    #region Public Properties
    #endregion Public Properties
}
