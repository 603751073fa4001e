/*
 * Connects a shop banner view to a ShopBannerViewModel whose one property holds a
 * MasterShopBanner. The inspector value is assigned to the model on initialization. Bind then
 * routes later values of Banner to BannerChanged, an empty hook that a subclass overrides to
 * render the banner.
 */
using System;
using UnityEngine;
using DG.Tweening;
using JsonFx.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using UniRx;
using uFrame.Attributes;
#pragma warning disable AccessToDisposedClosure
#pragma warning disable CS0108
#pragma warning disable CS0649
#pragma warning disable CS1693
public partial class @ShopBannerViewBase : ViewBase {

    /// <summary>
    /// The View Model properties for ShopBanner
    /// </summary>
    /// <param name="Banner">
    /// </param>
    [UFGroup("View Model Properties"), SerializeField, HideInInspector]
    public @MasterShopBanner @_Banner ;
    /// <summary>
    /// Passed to BindProperty as its last argument, and only consulted when _BindBanner is true.
    /// </summary>
    [SerializeField, UFGroup("Banner"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_BanneronlyWhenChanged")]
    protected bool @_BannerOnlyWhenChanged ;
    [UFToggleGroup("Banner"), HideInInspector]
    public bool @_BindBanner = true ;
    #region Properties
    public override string DefaultIdentifier {
        get  {
            return base.DefaultIdentifier;
        }
    }
    public override Type ViewModelType {
        get  {
            return typeof (ShopBannerViewModel);
        }
    }
    /// <summary>
    /// Null until a model is attached; a model of another type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public ShopBannerViewModel ShopBanner {
        get  {
            return ((ShopBannerViewModel)(ViewModelObject));
        }
    }
    #endregion
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var castedViewModel = ((ShopBannerViewModel)(model));
        // Assigned after the base call, so the serialized banner replaces any Banner value the
        // base initialization left.
        castedViewModel.Banner = this._Banner;
    }
    public override void Bind() {
        base.Bind();
        if (_BindBanner) {
            ViewBindings.BindProperty<MasterShopBanner>(this ,ShopBanner.BannerProperty ,BannerChanged ,_BannerOnlyWhenChanged );
        }
    }
    /// <summary>
    /// Called when BannerChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void BannerChanged(@MasterShopBanner @arg1) {
    }
}
