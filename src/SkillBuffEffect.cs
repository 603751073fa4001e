/*
 * Holds inspector-set buff effect settings: a mirror flag, a pivot, a shield flag, and three
 * arrays pairing effect objects with a BuffEffectZ value.
 */
using UnityEngine;

public class SkillBuffEffect : MonoBehaviour
{
	[Tooltip("If true no need to set scale = -1")]
	public bool IsEffectMirror;
	public EffectPivotType PivotMain;
	public bool IsShield;
	public EffectOfBuff[] Top;
	public EffectOfBuff[] Hit;
	public EffectOfBuff[] Bottom;

}

[System.Serializable]
public class EffectOfBuff
{
	public GameObject Obj;
	public BuffEffectZ BuffEffectZ;
}
