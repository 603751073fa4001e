/*
 * Limit-time battle view; all of its behaviour comes from BattleLimitTimeViewBase.
 */
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;

public class BattleLimitTimeView : BattleLimitTimeViewBase
{

}
