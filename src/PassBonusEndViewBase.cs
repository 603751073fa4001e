/*
 * Binds the end popup's Info and Image properties. InitializeViewModel copies the Inspector fields
 * _Info and _Image into the view model. Bind links Info to a Text component and routes Image
 * changes to ImageChanged, each only when its _Bind toggle is true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.EventSystems;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;


public class PassBonusEndViewBase : ViewBase{
    /// <summary>
    /// Inspector value copied into vm.Info when the view model is initialized.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField()]
    [HideInInspector()]
    public string _Info;

    /// <summary>
    /// Inspector image id copied into vm.Image when the view model is initialized.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField()]
    [HideInInspector()]
    public long _Image;

    /// <summary>
    /// Text component that shows Info; FormerlySerializedAs keeps values saved under the old field
    /// name.
    /// </summary>
    [FormerlySerializedAs("_Infoinput")]
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("Info")]
    protected  Text _InfoInput;

    /// <summary>
    /// Passed to BindProperty as its only-when-changed flag for Image.
    /// </summary>
    [SerializeField()]
    [HideInInspector()]
    [FormerlySerializedAs("_ImageonlyWhenChanged")]
    [UFGroup("Image")]
    protected  bool _ImageOnlyWhenChanged;

    [UFToggleGroup("Info")]
    [HideInInspector()]
    public bool _BindInfo = true;

    [UFToggleGroup("Image")]
    [HideInInspector()]
    public bool _BindImage = true;

    public PassBonusEndViewBase()
        : base() {
    }

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(PassBonusEndViewModel);
        }
    }
    
    public PassBonusEndViewModel PassBonusEnd {
        get {
            return ((PassBonusEndViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        PassBonusEndViewModel vm = ((PassBonusEndViewModel)(model));
        vm.Info = _Info;
        vm.Image = _Image;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindInfo) {
            // The Text component follows InfoProperty.
            this.BindTextToProperty(_InfoInput, this.PassBonusEnd.InfoProperty);
        }

        if (_BindImage) {
            ViewBindings.BindProperty(this, this.PassBonusEnd.ImageProperty, ImageChanged, _ImageOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hook; PassBonusEndView overrides it to load the sprite for the id.
    /// </summary>
    public virtual void ImageChanged(long arg1) {
    }
}
