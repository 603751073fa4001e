using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public partial class LayerControllerBase
{
}
