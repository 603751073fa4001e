/// <summary>
/// Concrete motion-entry view model that only forwards the id to its base.
/// </summary>
public class ReviewMotionViewModel : ReviewMotionViewModelBase
    {
        public ReviewMotionViewModel(string id) : 
                base(id)
        {
        }
    }
