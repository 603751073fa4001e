/*
 * Adds a settable View object and a Reset that zeroes position and effect id and sets
 * BuffType.Buff; View is untouched.
 */
using UnityEngine;

public class BuffBattleViewModel : BuffBattleViewModelBase
{
    public GameObject View { get; set; }

    public BuffBattleViewModel(string id) : base(id)
    {
    }

	public void Reset() {
        Position = Vector3.zero;
        EffectId = 0;
        BuffType = BuffType.Buff;
    }
}
