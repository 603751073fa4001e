/*
 * Declares a command carrying one ObjectParam reference, which Argument stores and returns as
 * given.
 */
using Core;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;

public class SetupAdventureDungeonCommand : ViewModelCommand
{
    
    	/// <summary>
    	/// Backing reference for Argument; it stays null until a value is set.
    	/// </summary>
    	private ObjectParam _Argument;

        public ObjectParam Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
}
