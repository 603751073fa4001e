// Stand-in of the Unity engine: the data an input event carries to its handlers.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }

        public EventSystem eventSystem { get; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public bool eligibleForClick { get; set; }
        public bool dragging { get; set; }
        /// <summary>
        /// Settable and stored here; in Unity it is read-only, taken from the camera of the press
        /// raycast's module.
        /// </summary>
        public Camera pressEventCamera { get; set; }
    }
}
