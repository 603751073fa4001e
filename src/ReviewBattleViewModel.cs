/// <summary>
/// Adds CurrentHero: the hero at index Current, or null once Current reaches Heroes.Count.
/// </summary>
public class ReviewBattleViewModel : ReviewBattleViewModelBase {

        public ReviewBattleViewModel(string id) : 
                base(id) {
        }
        public HeroAnimationViewModel CurrentHero
        {
            get { return Current < Heroes.Count ? Heroes[Current] : null; }
        }
    }
