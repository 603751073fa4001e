using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;
using FlatBuffers;

public class BattleReplayView : BattleReplayViewBase
{
}
