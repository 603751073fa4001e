/// <summary>
/// Concrete detail-screen view model that adds nothing beyond its base and constructor.
/// </summary>
public class ReviewMonsterDetailViewModel : ReviewMonsterDetailViewModelBase
    {
        public ReviewMonsterDetailViewModel(string id) : 
                base(id)
        {
        }
    }
