// Stand-in of the Unity engine: Animator and its kin. No controller assets ship, so an Animator
// keeps its parameters and the state last played; a state lasts as long as its clip (none known:
// it is over at once), on game time. A controller shipped with a prefab (ClipsController) names its
// clips and default state: the Animator plays that state from when it is enabled and sends each clip
// event's function to its GameObject when game time passes the event; each clip is also a trigger
// of its name that moves to its state. StateMachineBehaviour is the
// base scripts derive from.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal int m_Name;
        internal int m_Path;
        internal float m_NormalizedTime;
        internal float m_Length;
        internal float m_Speed;

        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Name || h == m_Path; }
        public float normalizedTime => m_NormalizedTime;
        public float length => m_Length;
        public float speed => m_Speed;
        public bool loop => false;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public virtual AnimationClip[] animationClips => new AnimationClip[0];
    }

    /// <summary>A prefab's controller: its clips by state name, and the state played first.</summary>
    internal sealed class ClipsController : RuntimeAnimatorController
    {
        readonly AnimationClip[] m_Clips;
        public readonly string DefaultState;

        public ClipsController(AnimationClip[] clips, string defaultState) { m_Clips = clips; DefaultState = defaultState; }

        public override AnimationClip[] animationClips => m_Clips;
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_Overrides = new Dictionary<string, AnimationClip>();

        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimationClip this[string name]
        {
            get => m_Overrides.TryGetValue(name, out var c) ? c : runtimeAnimatorController?.animationClips.FirstOrDefault(a => a.name == name);
            set => m_Overrides[name] = value;
        }

        public AnimationClip this[AnimationClip clip]
        {
            get => clip == null ? null : this[clip.name];
            set { if (clip != null) this[clip.name] = value; }
        }

        public override AnimationClip[] animationClips =>
            (runtimeAnimatorController?.animationClips ?? new AnimationClip[0]).Select(c => this[c.name] ?? c).ToArray();

    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();
        int m_State;
        string m_StateName;
        double m_StateStart;
        float m_EventsDoneUntil;
        [SerializeField] RuntimeAnimatorController m_Controller;

        public static int StringToHash(string name)
        {
            // A stable hash of the name (Unity uses CRC32; any stable hash serves the lookups).
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") h = (h ^ c) * 16777619;
                return (int)h;
            }
        }

        public RuntimeAnimatorController runtimeAnimatorController { get => m_Controller; set => m_Controller = value; }

        internal override void OnBecameLive()
        {
            if (m_Controller is ClipsController c && c.DefaultState != null) Play(c.DefaultState);
        }

        /// <summary>Sends the events of the state's clip that game time has passed since the last frame.</summary>
        internal override void OnUpdate()
        {
            var clip = m_StateName != null ? ClipOf(m_StateName) : null;
            if (clip == null) return;
            float elapsed = (float)(Time.s_Time - m_StateStart) * speed;
            foreach (var e in clip.events)
                if (e.time > m_EventsDoneUntil && e.time <= elapsed + 1e-4f)
                    gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
            m_EventsDoneUntil = elapsed + 1e-4f;
        }
        public float speed { get; set; } = 1f;

        /// <summary>A trigger for each state of the prefab's controller, named as its state.</summary>
        public AnimatorControllerParameter[] parameters =>
            runtimeAnimatorController?.animationClips.Select(c => new AnimatorControllerParameter { name = c.name, type = AnimatorControllerParameterType.Trigger }).ToArray()
            ?? new AnimatorControllerParameter[0];

        /// <summary>Sets the trigger; one named as a state of the prefab's controller moves to that state.</summary>
        public void SetTrigger(string name) { m_Values[StringToHash(name)] = true; if (ClipOf(name) != null) Play(name); }
        public void SetTrigger(int id) { m_Values[id] = true; }
        public void SetBool(string name, bool value) { m_Values[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Values[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return m_Values.TryGetValue(id, out var v) && v is bool b && b; }
        public void SetFloat(string name, float value) { m_Values[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Values[id] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return m_Values.TryGetValue(id, out var v) && v is float f ? f : 0f; }

        AnimationClip ClipOf(string state)
        {
            return runtimeAnimatorController?.animationClips.FirstOrDefault(c => c.name == state);
        }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_StateName = stateName;
            m_State = StringToHash(stateName);
            float length = ClipOf(stateName)?.length ?? 0f;
            m_StateStart = Time.s_Time - (float.IsInfinity(normalizedTime) ? 0f : normalizedTime) * length;
            m_EventsDoneUntil = (float.IsInfinity(normalizedTime) ? 0f : normalizedTime * length) - 1e-4f;
        }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_StateName = null;
            m_State = stateNameHash;
            m_StateStart = Time.s_Time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var clip = m_StateName != null ? ClipOf(m_StateName) : null;
            float length = clip?.length ?? 0f;
            float elapsed = (float)(Time.s_Time - m_StateStart) * speed;
            return new AnimatorStateInfo
            {
                m_Name = m_State, m_Path = m_State, m_Length = length, m_Speed = speed,
                m_NormalizedTime = length > 0f ? elapsed / length : 1f,
            };
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            var clip = m_StateName != null ? ClipOf(m_StateName) : null;
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip, weight = 1f } };
        }

        public void Update(float deltaTime) { }
        [Obsolete] public void Stop() { }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
