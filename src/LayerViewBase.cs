using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using System;

public partial class LayerViewBase : uFrame.MVVM.Views.ViewBase
{
    #region Inspector Fields
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public LayerType _Type;
    /// <summary>
    /// Inspector default for the layer's Index, copied into the model before bind.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _Index;
    [UFToggleGroup("Index")]
    [HideInInspector]
    public bool _BindIndex = true;
    /// <summary>
    /// When set, IndexChanged skips the initial call at bind time.
    /// </summary>
    [UFGroup("Index")]
    [SerializeField]
    [FormerlySerializedAs("_IndexonlyWhenChanged")]
    [HideInInspector]
    protected bool _IndexOnlyWhenChanged;
    #endregion

    /// <summary>
    /// Default identifier for the Layer screen.  This screen can be identified by this unqiue identifier.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// The type of the ViewModel objects that this View can bind to.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof (LayerViewModel);
        }
    }
    /// <summary>
    /// The ViewModel which this View is controlling
    /// </summary>
    public LayerViewModel Layer
    {
        get
        {
            // Throws if the bound model is not a LayerViewModel.
            return (LayerViewModel)ViewModelObject;
        }
    }
    /// <summary>
    /// A ViewModel is being set on the view, allow the view to set any additional properties on the ViewModel before it's bound.
    /// </summary>
    /// <param name="model">The ViewModel that was just created, or assigned to the View</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var concreteModel = (LayerViewModel)model;
        // Type has no binding toggle here; only Index is bound.
        concreteModel.Type = _Type;
        concreteModel.Index = _Index;
    }
    /// <summary>
    /// Called when the View is being bound to its ViewModel.  You should bind all of the View's behaviors here.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindIndex)
        {
            this.BindProperty(Layer.IndexProperty, IndexChanged, _IndexOnlyWhenChanged);
         }
    }
    public virtual void IndexChanged(int arg1)
    {
    }
    public virtual void ExecuteShowLayer()
    {
        // Sent with no argument, unlike the HideLayer overload that carries a flag.
        Layer.ShowLayer.OnNext(new ShowLayerCommand(){Sender = Layer,});
    }
    public virtual void ExecuteHideLayer()
    {
        Layer.HideLayer.OnNext(new HideLayerCommand(){Sender = Layer,});
    }
    public virtual void ExecuteHideLayer(System.Boolean arg)
    {
        // The boolean goes to the handler as Argument; its meaning rests with the handler.
        Layer.HideLayer.OnNext(new HideLayerCommand(){Sender = Layer,Argument = arg,});
    }
}
