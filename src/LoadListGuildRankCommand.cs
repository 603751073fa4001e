/*
 * A member-less ViewModelCommand; its type is its entire meaning.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class LoadListGuildRankCommand : ViewModelCommand
{
}
