/// <summary>
/// Home-screen view model that adds a bounds-checked lookup of the selected hero.
/// </summary>
public class ReviewHomeViewModel : ReviewHomeViewModelBase
    {
        public ReviewHomeViewModel(string id) : 
                base(id)
        {
        }
        
        public HeroAnimationViewModel CurrentHero
        {
            get
            {
                // A Current at or past Heroes.Count, such as 3 with 3 heroes, yields null.
                if (Current < Heroes.Count)
                {
                    return Heroes[Current];
                }
                return null;
            }
        }
    }
