// Stand-in for the Unity UI package (UnityEngine.EventSystems): data passed to the UI event handlers.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }
}
