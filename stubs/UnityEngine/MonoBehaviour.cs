// Stand-in for the Unity engine (UnityEngine): script components (coroutines, InvokeRepeating).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> routines;

        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);

        // Starts the IEnumerator method of that name (public or not, without argument).
        public Coroutine StartCoroutine(string methodName) =>
            Begin((IEnumerator)Engine.FindMethod(GetType(), methodName, 0).Invoke(this, null), methodName);

        // As in Unity, nothing starts on an inactive object.
        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (!Alive(this) || !Engine.Desired(gameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Scheduler.Start(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) => Scheduler.Stop(this, c => c.method == methodName);
        public void StopCoroutine(Coroutine routine) => Scheduler.Stop(this, c => c == routine);
        public void StopAllCoroutines() => Scheduler.Stop(this, c => true);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Scheduler.AddInvoke(this, methodName, time, repeatRate);
    }
}
