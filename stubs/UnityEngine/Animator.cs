// Stand-in for the Unity engine (UnityEngine): the animator as a parameter store (no animation runs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, object> m_Params = new Dictionary<string, object>();
        [NonSerialized] string m_State = "";
        [NonSerialized] AnimationClip m_Clip;

        public float speed { get; set; } = 1f;

        // For the host: every parameter set so far (triggers are true bools until ResetTrigger),
        // one of them, and the last state given to Play.
        public IReadOnlyDictionary<string, object> parameterValues => m_Params;
        public object GetParameter(string name) => m_Params.TryGetValue(name, out object v) ? v : null;
        public string currentStateName => m_State;

        public void SetTrigger(string name) => m_Params[name] = true;
        public void ResetTrigger(string name) => m_Params[name] = false;
        public void SetBool(string name, bool value) => m_Params[name] = value;
        public bool GetBool(string name) => m_Params.TryGetValue(name, out object v) && v is bool b && b;
        public void SetFloat(string name, float value) => m_Params[name] = value;
        public float GetFloat(string name) => m_Params.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) => m_Params[name] = value;
        public int GetInteger(string name) => m_Params.TryGetValue(name, out object v) && v is int i ? i : 0;

        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime) => m_State = stateName ?? "";

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            m_Clip ??= new AnimationClip { name = m_State };
            return new[] { new AnimatorClipInfo(m_Clip, 1f) };
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(m_State, speed, 1f);
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; }
        public float weight { get; }
        public AnimatorClipInfo(AnimationClip clip, float weight) { this.clip = clip; this.weight = weight; }
    }

    public struct AnimatorStateInfo
    {
        readonly string m_Name;
        public float speed { get; }
        public float speedMultiplier => 1f;
        public float length { get; }
        public float normalizedTime => 0f;
        public bool loop => false;
        public AnimatorStateInfo(string name, float speed, float length) { m_Name = name; this.speed = speed; this.length = length; }
        public bool IsName(string name) => name == m_Name;
    }
}
