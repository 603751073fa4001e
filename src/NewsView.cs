/*
 * Holds scene references for one news entry: ObjTrans, the date and detail texts, and a toggle
 * button.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Views;

public partial class NewsView : NewsViewBase
{
    public GameObject ObjTrans;
    public Text TextDate;
    public Text TextDetail;
    public Button BtnToggle;
}
