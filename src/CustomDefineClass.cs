/*
 * Groups custom view-model commands; the click command carries an icon type and a view-model type.
 */
using System;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;

public class CustomDefineClass
{

    public class ClickIconActionCommand : ViewModelCommand
    {
        public Type Icon { get; set; }

        public Type ViewModel { get; set; }
    }
}
