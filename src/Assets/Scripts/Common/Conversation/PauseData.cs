/*
 * Holds a scene index and an action that takes another action.
 */
using System;
namespace Assets.Scripts.Common.Conversation
{
    public class PauseData
    {
        public int SceneIndex;
        public Action<Action> PauseAction;
    }
}
