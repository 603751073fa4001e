/*
 * A uFrame view-model command whose only payload is a single HeroType value held in Argument.
 */
using uFrame.MVVM.ViewModels;

public class ToggleSkipHeroTypeCommand : ViewModelCommand
{
    
    private HeroType _Argument;
    
    public HeroType Argument {
        get {
            return this._Argument;
        }
        set {
            this._Argument = value;
        }
    }
}
