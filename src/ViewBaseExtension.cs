/*
 * Gives the Core.MVVM and uFrame ViewBase classes matching extension methods for views that also
 * implement IScrollItemView. CreateViewModel makes a fresh view model, binds it and reports it to
 * the item delegate. CheckSetActiveGameObjectDone rebinds when an activated item receives a
 * different delegate, and attaches data when the item is deactivated. AddDataToViewModel lets the
 * data already attached cache from the view model before new data is swapped in. Views that are
 * not IScrollItemView are left alone by the first two.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Core.MVVM;
using uFrame.MVVM.Views;

public static class ViewBaseExtension
{
    /// <summary>
    /// The delegate is set and told only after InitView has run; a null delegate gets no callback.
    /// </summary>
    public static void CreateViewModel<T>(this Core.MVVM.ViewBase source, IItemDelegate newDelegate)
        where T : Core.MVVM.ViewModel, new()
    {
        var scrollItemView = source as IScrollItemView;
        if (scrollItemView != null)
        {
            var viewModel = Core.MVVM.MVVM.CreateViewModel<T>();
            source.InitView(viewModel);
            scrollItemView.Delegate = newDelegate;
            if (scrollItemView.Delegate != null)
                scrollItemView.Delegate.CreateViewModelDone(viewModel);
        }
    }

    public static void CheckSetActiveGameObjectDone(this Core.MVVM.ViewBase source, bool isActive,
        IItemDelegate newDelegate, IViewModelData vm)
    {
        var scrollItemView = source as IScrollItemView;
        if (scrollItemView != null)
        {
            if (isActive)
            {
                // Rebinding happens only for a non-null delegate that differs from the current
                // one. Data is refreshed and bindings reset before the new delegate is stored and
                // notified.
                if (newDelegate != null && newDelegate != scrollItemView.Delegate)
                {
                    source.ViewModel.RefreshData();
                    source.ResetBind();
                    scrollItemView.Delegate = newDelegate;
                    scrollItemView.Delegate.CreateViewModelDone(vm);
                }
            }
            else
            {
                // On deactivation, the data object carried by vm is attached to the view's own
                // view model.
                AddDataToViewModel(source, vm.ViewModelData);
            }
        }
    }

    public static void AddDataToViewModel(this Core.MVVM.ViewBase source, ViewModelData data)
    {
        var vm = source.ViewModel as IViewModelData;
        if (vm != null)
        {
            // Old data caches only while it still points back at this view model. For example, if
            // data D moved from view model A to B, D's ViewModelBase is B, so A skips caching.
            // Null data leaves the current attachment in place.
            if (vm.ViewModelData != null && (object) vm.ViewModelData.ViewModelBase == vm)
                vm.ViewModelData.CheckCacheDataFromViewModel();
            if (data != null)
            {
                // The link is set in both directions, which the back-reference checks rely on.
                vm.ViewModelData = data;
                data.ViewModelBase = source.ViewModel;
            }
        }
    }

    /// <summary>
    /// Mirrors the Core.MVVM overload; assigning ViewModelObject and calling SetupBindings takes
    /// the place of InitView.
    /// </summary>
    public static void CreateViewModel<T>(this uFrame.MVVM.Views.ViewBase source, IItemDelegate newDelegate)
        where T : uFrame.MVVM.ViewModels.ViewModel
    {
        var scrollItemView = source as IScrollItemView;
        if (scrollItemView != null)
        {
            var viewModel = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<T>();
            source.ViewModelObject = viewModel;
            source.SetupBindings();
            scrollItemView.Delegate = newDelegate;
            if (scrollItemView.Delegate != null)
                scrollItemView.Delegate.CreateViewModelDone(viewModel);
        }
    }

    public static void CheckSetActiveGameObjectDone(this uFrame.MVVM.Views.ViewBase source, bool isActive,
        IItemDelegate newDelegate, IViewModelUframeData vm)
    {
        var scrollItemView = source as IScrollItemView;
        if (scrollItemView != null)
        {
            if (isActive)
            {
                if (newDelegate != null && newDelegate != scrollItemView.Delegate)
                {
                    // Unbind followed by Bind is the uFrame counterpart of ResetBind.
                    source.ViewModelObject.RefreshData();
                    source.Unbind();
                    source.Bind();
                    scrollItemView.Delegate = newDelegate;
                    scrollItemView.Delegate.CreateViewModelDone(vm);
                }
            }
            else
            {
                AddDataToViewModel(source, vm.ViewModelUframeData);
            }
        }
    }

    public static void AddDataToViewModel(this uFrame.MVVM.Views.ViewBase source, ViewModelUframeData data)
    {
        var vm = source.ViewModelObject as IViewModelUframeData;
        if (vm != null)
        {
            if (vm.ViewModelUframeData != null && (object) vm.ViewModelUframeData.ViewModelBase == vm)
                vm.ViewModelUframeData.CheckCacheDataFromViewModel();
            if (data != null)
            {
                vm.ViewModelUframeData = data;
                data.ViewModelBase = source.ViewModelObject;
            }
        }
    }
}
