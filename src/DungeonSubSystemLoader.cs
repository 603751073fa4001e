/*
 * Subclasses the loader base, and Load only calls the base version, whose body is empty.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UniRx;
using Core;
using UnityEngine;
using DG.Tweening;

public class DungeonSubSystemLoader : DungeonSubSystemLoaderBase
{
        public override void Load()
        {
            base.Load();
        }
}
