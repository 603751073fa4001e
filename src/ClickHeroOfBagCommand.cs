/*
 * A uFrame view-model command whose only payload is the HeroInBagViewModel held in Argument.
 */
using uFrame.MVVM.ViewModels;

public class ClickHeroOfBagCommand : ViewModelCommand
{
    
    private HeroInBagViewModel _Argument;
    
    public HeroInBagViewModel Argument {
        get {
            return this._Argument;
        }
        set {
            this._Argument = value;
        }
    }
}
