/*
 * Declares an empty, parameterless view-model command for confirming an upgrade success.
 */
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class ConfirmUpgradeSuccessCommand : ViewModelCommand
{
}
