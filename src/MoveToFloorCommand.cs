/*
 * Command carrying one integer Argument in a plain get/set property, without validation.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class MoveToFloorCommand : ViewModelCommand {
	
    private int _Argument;
	
	
    public int Argument {
        get { return _Argument; }
        set { _Argument = value; }
    }
    
}
