/*
 * Lists the wander actions and offers an empty, overridable OnMove hook.
 */
using UnityEngine;

public class WanderBehaviour : MonoBehaviour
{
    public enum Action
    {
        Move = 0,
        Run = 1,
        Cheer = 2,
        Attack = 3,
        Idle = 4
    }

    public virtual void OnMove()
    {
    }
}
