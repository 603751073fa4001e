using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Hands out view models by type, reusing those released back to it before making new ones.
/// </summary>
public class VMFactory : BaseSingleton<VMFactory>
{
    private readonly Dictionary<Type, Stack<ViewModel>> _released = new Dictionary<Type, Stack<ViewModel>>();

    /// <summary>
    /// A released view model of the type if there is one, else a new one made by the controller of
    /// its type.
    /// </summary>
    public ViewModel GetModel(Type type)
    {
        Stack<ViewModel> released;
        if (_released.TryGetValue(type, out released) && released.Count > 0)
        {
            return released.Pop();
        }
        return MVVMKernelExtensions.CreateViewModel(null, type);
    }

    /// <summary>
    /// Keeps the view model for a later GetModel of its type; null is ignored.
    /// </summary>
    public void ReleaseModel(ViewModel model)
    {
        if (model == null)
        {
            return;
        }
        Stack<ViewModel> released;
        if (!_released.TryGetValue(model.GetType(), out released))
        {
            released = new Stack<ViewModel>();
            _released[model.GetType()] = released;
        }
        if (!released.Contains(model))
        {
            released.Push(model);
        }
    }
}
