using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using Logic;
using uFrame.IOC;
using com.client.message;
using com.lanbeto.aya2.flatbuffers.common;
using com.lanbeto.mstore.service;

/// <summary>
/// Time-limited battle screen; all behaviour comes from the base view.
/// </summary>
public class BattleLimitTimeView : BattleLimitTimeViewBase
{

}
