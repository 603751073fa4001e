/*
 * Declares a command that carries one DifficultyType value; the Argument property stores and
 * returns it unchanged.
 */
using Core;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;

public class ChooseDificultyTypeCommand : ViewModelCommand
{
    
    	/// <summary>
    	/// Backing value for Argument, holding the chosen difficulty.
    	/// </summary>
    	private DifficultyType _Argument;

        public DifficultyType Argument
        {
            get { return _Argument; }
            set
            {
                _Argument = value;
            }
        }
}
