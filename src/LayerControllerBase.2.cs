using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Contrib.Serialization;
using uFrame.ECS;
using uFrame.Graphs;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public partial class LayerControllerBase
{
}
