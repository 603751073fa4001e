using System.Linq.Expressions;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;

using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
