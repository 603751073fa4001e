/*
 * Draggable debug label that stays across scene loads and shows its own screen position. Drag
 * moves the object by the pointer's world-space delta since the last event. UpdateText shows the
 * position with the y axis flipped, so it is measured from the top of the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Fly : MonoBehaviour
{
    public Text text;
    private Canvas canvas;
    private Vector2 position;

    public void Awake()
    {
        DontDestroyOnLoad(this);
        // Uses the first Canvas found, and that canvas needs a worldCamera for the conversions
        // below.
        canvas = FindObjectOfType<Canvas>();
        position = Vector2.zero;
        UpdateText();
    }

    public void BeginDrag(BaseEventData e)
    {
        PointerEventData pointer = e as PointerEventData;
        position = canvas.worldCamera.ScreenToWorldPoint(pointer.position);
    }

    public void Drag(BaseEventData e)
    {
        PointerEventData pointer = e as PointerEventData;
        Vector2 p = canvas.worldCamera.ScreenToWorldPoint(pointer.position);
        // The delta between events is used, so the grab point stays under the pointer instead of
        // snapping the object's center to it.
        Vector2 diff = p - position;

        position = p;
        transform.position = new Vector3(transform.position.x + diff.x, transform.position.y + diff.y, transform.position.z);
        UpdateText();
    }

    public void EndDrag(BaseEventData e)
    {
    }

    public void UpdateText()
    {
        Vector3 p = canvas.worldCamera.WorldToScreenPoint(transform.position);
        // Flips y to a top-left origin. For example, on a 1080-high screen, y 1000 becomes 80.
        p.y = Screen.height - p.y;
        text.text = (int)p.x + "\n" + (int)p.y;
    }
}
