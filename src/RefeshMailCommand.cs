/*
 * Declares an empty view model command type that carries nothing beyond what ViewModelCommand
 * provides, so it is distinguished by its type alone.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using uFrame.Attributes;
using UniRx;
#region Namespace

#endregion
#region Main Class

public class RefeshMailCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
}

#endregion
#region Other

#endregion
#region Namespace End

#endregion
#region Class End

#endregion
