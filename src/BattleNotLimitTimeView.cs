/*
 * Unlimited-time battle view; all of its behaviour comes from BattleNotLimitTimeViewBase.
 */
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;

public class BattleNotLimitTimeView : BattleNotLimitTimeViewBase
{

}
