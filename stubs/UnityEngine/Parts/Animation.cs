// Stand-in for Unity's animation types (Animator, Animation, AnimationClip, Avatar ...): stores what is set; written from the callers in src.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour { }

    public class AnimationClip : Object { }

    public class Avatar : Object { }

    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public float normalizedTime { get; set; }
        public bool IsName(string name) => stateName != null && stateName == name;
    }

    // No state machine runs: parameters keep the last value set, triggers stay set until ResetTrigger,
    // and the current state of a layer is the one last passed to Play.
    public class Animator : Behaviour
    {
        static readonly Dictionary<string, int> hashes = new Dictionary<string, int>();
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<int, (AnimatorControllerParameterType type, float value)> values = new Dictionary<int, (AnimatorControllerParameterType, float)>();
        readonly Dictionary<int, AnimatorStateInfo> states = new Dictionary<int, AnimatorStateInfo>();

        public bool applyRootMotion { get; set; }
        public Avatar avatar { get; set; }
        public Vector3 deltaPosition { get; set; }
        public float speed { get; set; } = 1f;

        /// <summary>
        /// Ids count up from 1 in order of first use (the first name gets 1, the next new name 2),
        /// unlike Unity, which derives the id by hashing the name.
        /// </summary>
        public static int StringToHash(string name)
        {
            if (!hashes.TryGetValue(name, out int id)) { id = hashes.Count + 1; hashes[name] = id; names[id] = name; }
            return id;
        }

        void Set(int id, AnimatorControllerParameterType type, float value) => values[id] = (type, value);
        float Get(int id) => values.TryGetValue(id, out var v) ? v.value : 0f;

        public void SetBool(string name, bool value) => Set(StringToHash(name), AnimatorControllerParameterType.Bool, value ? 1f : 0f);
        public bool GetBool(string name) => Get(StringToHash(name)) != 0f;
        public void SetFloat(string name, float value) => Set(StringToHash(name), AnimatorControllerParameterType.Float, value);
        /// <summary>
        /// dampTime and deltaTime are ignored and the value is set at once, where Unity moves the
        /// parameter toward it over time.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public void SetFloat(int id, float value) => Set(id, AnimatorControllerParameterType.Float, value);
        public void SetTrigger(string name) => Set(StringToHash(name), AnimatorControllerParameterType.Trigger, 1f);
        public void ResetTrigger(string name) => Set(StringToHash(name), AnimatorControllerParameterType.Trigger, 0f);

        /// <summary>
        /// Lists only the parameters that have been set or reset on this animator, whereas Unity
        /// lists those its controller defines.
        /// </summary>
        public AnimatorControllerParameter[] parameters
        {
            get
            {
                var list = new List<AnimatorControllerParameter>();
                foreach (var kv in values) list.Add(new AnimatorControllerParameter { name = names.TryGetValue(kv.Key, out var n) ? n : kv.Key.ToString(), type = kv.Value.type });
                return list.ToArray();
            }
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
            => states[layer < 0 ? 0 : layer] = new AnimatorStateInfo { stateName = stateName, normalizedTime = normalizedTime };

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => states.TryGetValue(layerIndex, out var s) ? s : default;

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
            => states.TryGetValue(layerIndex, out var s) && s.stateName != null
                ? new[] { new AnimatorClipInfo { clip = new AnimationClip { name = s.stateName } } }
                : new AnimatorClipInfo[0];
    }
}
