// Stand-in for the Unity engine (UnityEngine): components that can be enabled and get the lifecycle messages.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledFlag = true, awoken, started, enabledCalled;
        System.Reflection.MethodInfo[] msgs;
        internal System.Reflection.MethodInfo[] Messages => msgs ??= Engine.MessagesOf(GetType());

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (!value && enabledCalled) { enabledCalled = false; Engine.Call(this, Engine.Msg.OnDisable); }
                else if (value && awoken) Engine.SyncBehaviour(this);
            }
        }

        // True once OnEnable has run and until OnDisable.
        public bool isActiveAndEnabled => enabledCalled && enabledFlag;
    }
}
