/*
 * Shows the castle-tower battle's turn, wave and time labels, rewriting each label when its bound
 * property changes.
 */
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;
using TMPro;

public class BattleCastleTowerView : BattleCastleTowerViewBase
{
    public TextMeshProUGUI Turn;
    public TextMeshProUGUI Wave;
    public TextMeshProUGUI CurrentTime;

    public override void CurrentTurnChanged(int arg1)
    {
        Turn.text = string.Format(Localize.Get("TurnFormat"), arg1);
    }
    public override void CurrentWaveChanged(int arg1)
    {
        base.CurrentWaveChanged(arg1);
        if (Battle.WavesTeam2 != null)
        {
            // The wave index starts at 0, so an arg1 of 0 with 5 enemy waves shows wave 1 followed
            // by "/5". While WavesTeam2 is null the label is left unchanged.
            Wave.text = string.Format(Localize.Get("WaveFormat"), arg1 + 1) + "/" + Battle.WavesTeam2.Count;
        }
    }
    public override void CurrentTimeChanged(int arg1)
    {
        base.CurrentTimeChanged(arg1);
        CurrentTime.text = TimeHelper.ConvertFromSecondsToFormatMinuteSecond(arg1);
    }

    public override void RecoverBattleExecuted(RecoverBattleCommand command)
    {
        base.RecoverBattleExecuted(command);
    }
}
