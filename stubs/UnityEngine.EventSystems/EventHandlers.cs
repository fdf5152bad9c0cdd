// Stand-in for the Unity UI package (UnityEngine.EventSystems): the event handler interfaces.
namespace UnityEngine.EventSystems
{
    public interface ISelectHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler { void OnDeselect(BaseEventData eventData); }
}
