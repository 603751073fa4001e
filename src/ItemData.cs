/*
 * Plain data holder derived from ViewModelUframeData, with an item type, a name, a description and
 * a 64-bit icon value.
 */
using System;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using UniRx;
using uFrame.MVVM.ViewModels;

public class ItemData : ViewModelUframeData
{
    public GameItemType Type;

    public String Name;

    public String Description;

    public Int64 Icon;
}
