/*
 * Adds nothing to SortableEquipViewBase beyond a constructor that calls the base one, so every
 * behaviour comes from that base class.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using UnityEngine.SceneManagement;
using WebSocketSharp;
public class SortableEquipView : SortableEquipViewBase {
	public SortableEquipView () : 
			base() {
	}
}
