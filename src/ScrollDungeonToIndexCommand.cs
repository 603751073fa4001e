/*
 * Declares a command carrying one float value, which Argument stores and returns unchanged.
 */
using Core;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;

public class ScrollDungeonToIndexCommand : ViewModelCommand
{
    
    	/// <summary>
    	/// Backing value for Argument; its meaning is up to whoever handles the command.
    	/// </summary>
    	private float _Argument;

        public float Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
}
