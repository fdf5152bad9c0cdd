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

        // For the host: the states a trigger starts (named after it) with their lengths; other states last one second.
        public Dictionary<string, float> triggeredStates = new Dictionary<string, float>();

        // Takes the transitions without advancing time (the stand-in has no update of its own): a set trigger
        // that starts a state is used up and its state plays.
        public void Update(float deltaTime)
        {
            foreach (string trigger in triggeredStates.Keys)
                if (GetBool(trigger)) { m_Params[trigger] = false; m_State = trigger; }
        }

        // One clip playing, one second long.
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[1];
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(speed, triggeredStates.TryGetValue(m_State, out float length) ? length : 1f);
    }

    public struct AnimatorClipInfo { }

    public struct AnimatorStateInfo
    {
        public AnimatorStateInfo(float speed, float length) { this.speed = speed; this.length = length; }
        public float speed { get; }
        public float length { get; }
    }
}
