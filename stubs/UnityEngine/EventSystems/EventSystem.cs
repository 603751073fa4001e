// Stand-in of the Unity engine: EventSystem. There is no input device; Tap does what one finger's
// tap on a GameObject does (pointer down, up, click, exit, to the handlers the event system would
// pick). While every EventSystem of the scene is disabled, input is off and taps do nothing.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Alive = new List<EventSystem>();
        static readonly List<EventSystem> s_Enabled = new List<EventSystem>();

        public static EventSystem current => s_Enabled.Count > 0 ? s_Enabled[0] : null;

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        protected override void Awake() { s_Alive.Add(this); }
        protected override void OnEnable() { s_Enabled.Add(this); }
        protected override void OnDisable() { s_Enabled.Remove(this); }
        protected override void OnDestroy() { s_Alive.Remove(this); s_Enabled.Remove(this); }

        /// <summary>
        /// Taps the target; true if a click handler got the click. A target that is inactive, or under
        /// a CanvasGroup that does not block raycasts, is not hit.
        /// </summary>
        public static bool Tap(GameObject target)
        {
            var lift = Press(target);
            return lift != null && lift();
        }

        /// <summary>
        /// Puts a finger down on the target and keeps it there; the function returned lifts it (up,
        /// click, exit) and tells whether a click handler got the click. Null when the target is not hit.
        /// </summary>
        public static System.Func<bool> Press(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return null;
            s_Alive.RemoveAll(s => s == null);
            s_Enabled.RemoveAll(s => s == null);
            if (s_Alive.Count > 0 && current == null) return null;
            if (!BlocksRaycasts(target.transform)) return null;

            Vector2 at = target.transform.position;
            var data = new PointerEventData(current) { position = at, pressPosition = at, eligibleForClick = true, pointerEnter = target };
            GameObject press = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            if (press == null) press = clickHandler;
            data.pointerPress = press;

            return () =>
            {
                ExecuteEvents.Execute(press, data, ExecuteEvents.pointerUpHandler);
                bool clicked = press != null && press == clickHandler && data.eligibleForClick
                    && ExecuteEvents.Execute(press, data, ExecuteEvents.pointerClickHandler);

                // A touch leaves the screen after its release: the objects under it get the exit.
                for (var t = target.transform; t != null; t = t.parent)
                    ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
                data.pointerPress = null;
                data.pointerEnter = null;
                return clicked;
            };
        }

        /// <summary>
        /// Drags the target by the given screen distance in one move, as a finger does: down, begin
        /// drag, drag, end drag, up, and no click. The press camera is the one that draws the target's
        /// root canvas. True if a drag handler got the drag.
        /// </summary>
        public static bool Drag(GameObject target, Vector2 by)
        {
            if (target == null || !target.activeInHierarchy) return false;
            s_Alive.RemoveAll(s => s == null);
            s_Enabled.RemoveAll(s => s == null);
            if (s_Alive.Count > 0 && current == null) return false;
            if (!BlocksRaycasts(target.transform)) return false;

            Vector2 at = target.transform.position;
            Canvas root = null;
            for (var t = target.transform; t != null; t = t.parent)
                root = t.GetComponent<Canvas>() ?? root;
            var data = new PointerEventData(current) { position = at, pressPosition = at, pointerEnter = target, pressEventCamera = root != null ? root.worldCamera : null };
            GameObject press = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            data.pointerPress = press;
            GameObject dragged = ExecuteEvents.GetEventHandler<IDragHandler>(target);
            data.dragging = true;
            ExecuteEvents.Execute(dragged, data, ExecuteEvents.beginDragHandler);
            data.position = at + by;
            data.delta = by;
            ExecuteEvents.Execute(dragged, data, ExecuteEvents.dragHandler);
            ExecuteEvents.Execute(dragged, data, ExecuteEvents.endDragHandler);
            data.dragging = false;
            ExecuteEvents.Execute(press, data, ExecuteEvents.pointerUpHandler);
            for (var t = target.transform; t != null; t = t.parent)
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
            data.pointerPress = null;
            data.pointerEnter = null;
            return dragged != null;
        }

        static bool BlocksRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.isActiveAndEnabled) continue;
                    if (!g.blocksRaycasts) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }
    }
}
