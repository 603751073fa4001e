/// <summary>
/// Concrete resource view model; its state and commands come from GameResourceViewModelBase.
/// </summary>
public class GameResourceViewModel : GameResourceViewModelBase {

        public GameResourceViewModel(string id) : 
                base(id) {
        }
}
