// Replacement of the Spine runtime (namespace Spine): skeletons, their data, skins, slots, bones,
// attachments and the AnimationState. Spine is a renderer, so this is a plain stand-in that draws
// nothing and poses nothing; an animation the data does not name lasts no time. AnimationState still
// plays its tracks in game time: on a later frame it raises Start for what SetAnimation/AddAnimation
// started, Complete at the end of each loop, and End for an entry that was replaced or cleared.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class BoneData
    {
        public string Name { get; private set; }

        public BoneData(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class SlotData
    {
        public string Name { get; private set; }

        public SlotData(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class Bone
    {
        public BoneData Data { get; private set; }

        public Bone(BoneData data)
        {
            Data = data;
        }

        public override string ToString()
        {
            return Data.Name;
        }
    }

    public class Slot
    {
        public SlotData Data { get; private set; }

        public Slot(SlotData data)
        {
            Data = data;
        }

        public override string ToString()
        {
            return Data.Name;
        }
    }

    public abstract class Attachment
    {
        public string Name { get; private set; }

        protected Attachment(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class RegionAttachment : Attachment
    {
        public RegionAttachment(string name) : base(name)
        {
        }
    }

    public class MeshAttachment : Attachment
    {
        public MeshAttachment(string name) : base(name)
        {
        }
    }

    public class BoundingBoxAttachment : Attachment
    {
        public BoundingBoxAttachment(string name) : base(name)
        {
        }
    }

    public class PathAttachment : Attachment
    {
        public PathAttachment(string name) : base(name)
        {
        }
    }

    public class Skin
    {
        public string Name { get; private set; }

        public Skin(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class Animation
    {
        public string Name { get; private set; }

        /// <summary>Seconds of one loop.</summary>
        public float Duration { get; set; }

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        /// <summary>Poses the skeleton at a time of the animation: nothing to pose here.</summary>
        public void Apply(Skeleton skeleton, float lastTime, float time, bool loop, object events, bool setupPose)
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class SkeletonData
    {
        public string Name { get; set; }
        public List<BoneData> Bones { get; private set; }
        public List<SlotData> Slots { get; private set; }
        public List<Skin> Skins { get; private set; }
        public List<Animation> Animations { get; private set; }

        public SkeletonData()
        {
            Bones = new List<BoneData>();
            Slots = new List<SlotData>();
            Skins = new List<Skin>();
            Animations = new List<Animation>();
        }

        public Animation FindAnimation(string animationName)
        {
            return Animations.Find(a => a.Name == animationName);
        }

        public Skin FindSkin(string skinName)
        {
            return Skins.Find(s => s.Name == skinName);
        }
    }

    public class Skeleton
    {
        internal SkeletonData data;
        public SkeletonData Data { get { return data; } }
        public List<Bone> Bones { get; private set; }
        public List<Slot> Slots { get; private set; }
        public Skin Skin { get; set; }
        public float R = 1, G = 1, B = 1, A = 1;
        public float Time { get; private set; }

        public Skeleton(SkeletonData data)
        {
            this.data = data;
            Bones = data.Bones.ConvertAll(b => new Bone(b));
            Slots = data.Slots.ConvertAll(s => new Slot(s));
        }

        /// <summary>A skin the data does not name is made empty, so the game can go on without the skeleton file.</summary>
        public void SetSkin(string skinName)
        {
            // Unlike Spine, which throws an ArgumentException for a skin its data does not have.
            Skin = Data.FindSkin(skinName) ?? new Skin(skinName);
        }

        public void SetColor(Color color)
        {
            R = color.r;
            G = color.g;
            B = color.b;
            A = color.a;
        }

        public Bone FindBone(string boneName)
        {
            return Bones.Find(b => b.Data.Name == boneName);
        }

        public Slot FindSlot(string slotName)
        {
            return Slots.Find(s => s.Data.Name == slotName);
        }

        public void Update(float delta)
        {
            Time += delta;
        }

        /// <summary>
        /// Empty in this stub; in Spine it computes each bone's world transform from its parent's.
        /// </summary>
        public void UpdateWorldTransform(bool updateAll)
        {
        }
    }

    public class TrackEntry
    {
        internal TrackEntry next;
        internal int createdFrame;
        internal bool started;
        internal int completedLoops;

        public int TrackIndex { get; internal set; }
        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
        /// <summary>Seconds after the entry before it that this one starts.</summary>
        public float Delay { get; internal set; }
        public float Time { get; set; }
        public float TimeScale { get; set; }

        public override string ToString()
        {
            return Animation == null ? "<none>" : Animation.Name;
        }
    }

    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);

        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event StartEndDelegate Start;
        public event StartEndDelegate End;
        public event CompleteDelegate Complete;

        private readonly SkeletonData _data;
        private readonly List<TrackEntry> _tracks = new List<TrackEntry>();
        private readonly List<KeyValuePair<int, TrackEntry>> _ended = new List<KeyValuePair<int, TrackEntry>>();

        public float TimeScale { get; set; }

        /// <summary>
        /// Spine's AnimationState takes an AnimationStateData with mix times; this stub takes the
        /// SkeletonData itself and does no mixing.
        /// </summary>
        public AnimationState(SkeletonData data)
        {
            _data = data;
            TimeScale = 1;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < _tracks.Count ? _tracks[trackIndex] : null;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = NewEntry(trackIndex, animationName, loop);
            EndCurrent(trackIndex);
            while (_tracks.Count <= trackIndex)
            {
                _tracks.Add(null);
            }
            _tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>Queues after the last entry of the track; a delay of 0 or less counts from that entry's end.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null)
            {
                TrackEntry first = SetAnimation(trackIndex, animationName, loop);
                first.Delay = delay;
                return first;
            }
            while (last.next != null)
            {
                last = last.next;
            }
            TrackEntry entry = NewEntry(trackIndex, animationName, loop);
            entry.Delay = delay <= 0 ? Math.Max(0, last.Animation.Duration + delay) : delay;
            last.next = entry;
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            EndCurrent(trackIndex);
            if (trackIndex < _tracks.Count)
            {
                _tracks[trackIndex] = null;
            }
        }

        public void ClearTracks()
        {
            for (int i = 0; i < _tracks.Count; i++)
            {
                ClearTrack(i);
            }
        }

        /// <summary>Plays every track on by the given seconds and raises the events due; entries and ends
        /// from this frame wait for a later one.</summary>
        public void Update(float delta)
        {
            int frame = UnityEngine.Time.frameCount;
            foreach (KeyValuePair<int, TrackEntry> ended in _ended.ToArray())
            {
                if (ended.Value.createdFrame < frame)
                {
                    _ended.Remove(ended);
                    if (ended.Value.started && End != null)
                    {
                        End(this, ended.Key);
                    }
                }
            }
            for (int i = 0; i < _tracks.Count; i++)
            {
                TrackEntry entry = _tracks[i];
                if (entry == null || entry.createdFrame >= frame)
                {
                    continue;
                }
                if (!entry.started)
                {
                    entry.started = true;
                    if (Start != null)
                    {
                        Start(this, i);
                    }
                }
                else
                {
                    entry.Time += delta * TimeScale * entry.TimeScale;
                }
                if (_tracks[i] != entry)
                {
                    continue;
                }
                float duration = entry.Animation.Duration;
                int loops = duration > 0 ? (int)(entry.Time / duration) : 1;
                if (!entry.Loop || duration <= 0)
                {
                    loops = Math.Min(loops, 1);
                }
                while (entry.completedLoops < loops && _tracks[i] == entry)
                {
                    entry.completedLoops++;
                    if (Complete != null)
                    {
                        Complete(this, i, entry.completedLoops);
                    }
                }
                if (_tracks[i] == entry && entry.next != null && entry.Time >= entry.next.Delay)
                {
                    TrackEntry next = entry.next;
                    EndCurrent(i);
                    next.createdFrame = frame;
                    _tracks[i] = next;
                }
            }
        }

        /// <summary>
        /// Empty in this stub; in Spine it poses the skeleton with the current animation of each
        /// track.
        /// </summary>
        public void Apply(Skeleton skeleton)
        {
        }

        private TrackEntry NewEntry(int trackIndex, string animationName, bool loop)
        {
            // Spine's SetAnimation and AddAnimation throw an ArgumentException for an animation
            // the data does not name; here such a name gets an animation of zero length.
            Animation animation = (_data == null ? null : _data.FindAnimation(animationName)) ?? new Animation(animationName, 0);
            return new TrackEntry
            {
                TrackIndex = trackIndex,
                Animation = animation,
                Loop = loop,
                TimeScale = 1,
                createdFrame = UnityEngine.Time.frameCount
            };
        }

        private void EndCurrent(int trackIndex)
        {
            TrackEntry current = GetCurrent(trackIndex);
            if (current != null)
            {
                current.createdFrame = UnityEngine.Time.frameCount;
                _ended.Add(new KeyValuePair<int, TrackEntry>(trackIndex, current));
            }
        }
    }

    public class Atlas : IDisposable
    {
        /// <summary>
        /// Does nothing in this stub; Spine's Atlas unloads its pages' textures through its texture
        /// loader here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
