// Stand-in for the Unity engine (UnityEngine): the animator as a parameter store (no animation runs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, object> m_Params = new Dictionary<string, object>();
        [NonSerialized] string m_State = "";

        public float speed { get; set; } = 1f;

        // For the host: every parameter set so far (triggers stay true bools), and the last state given to Play.
        public IReadOnlyDictionary<string, object> parameterValues => m_Params;
        public string currentStateName => m_State;

        public void SetTrigger(string name) => m_Params[name] = true;
        public void SetBool(string name, bool value) => m_Params[name] = value;
        public bool GetBool(string name) => m_Params.TryGetValue(name, out object v) && v is bool b && b;
        public void SetFloat(string name, float value) => m_Params[name] = value;

        public void Play(string stateName) => m_State = stateName;

        // One clip playing, one second long.
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[1];
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(speed);
    }

    public struct AnimatorClipInfo { }

    public struct AnimatorStateInfo
    {
        public AnimatorStateInfo(float speed) { this.speed = speed; }
        public float speed { get; }
        public float length => 1f;
    }
}
