/*
 * A plain class with no base type, fields or methods of its own.
 */
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;


public class LoadNewsMenuCommand
{
}
