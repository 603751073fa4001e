/*
 * A plain class with no base type or members.
 */
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;


public class WaitingForNextWaveCommand 
{

	

}
