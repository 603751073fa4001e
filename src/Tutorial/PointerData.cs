/*
 * Wraps a tutorial pointer GameObject with chainable helpers that scale, move and rotate it in
 * local space, plus two helpers that act on the shared tutorial text box instead of the pointer.
 * Assigning Pointer at once applies the left-facing pose.
 */
using UnityEngine;

namespace Tutorial
{
    public class PointerData
    {
        private GameObject _pointer;

        public PointerData()
        {
        }

        public GameObject Pointer
        {
            get
            {
                return _pointer;
            }
            set
            {
                _pointer = value;
                // Every assignment resets the pose to the left one; assigning null makes PointLeft
                // throw when it reads transform.
                PointLeft();
            }
        }

        public PointerData SetLocalScale(float x = 1, float y = 1, float z = 1)
        {
            Pointer.transform.localScale = new Vector3(x, y, z);
            return this;
        }

        public PointerData LocalTranslate(float x, float y, float z = 0)
        {
            // Adds the offsets to the current position: (10, 5, 0) moved by (3, -2) becomes (13,
            // 3, 0).
            var pos = Pointer.transform.localPosition;
            pos.x += x;
            pos.y += y;
            pos.z += z;
            Pointer.transform.localPosition = pos;
            return this;
        }

        public PointerData SetLocalRotate(float z)
        {
            Pointer.transform.localEulerAngles = new Vector3(0, 0, z);
            return this;
        }

        public PointerData PointLeft()
        {
            // A negative x scale mirrors the pointer horizontally.
            SetLocalScale(-1, 1, 1).SetLocalRotate(-10);
            return this;
        }

        public PointerData PointRight()
        {
            SetLocalScale(1, 1, 1).SetLocalRotate(7);
            return this;
        }

        /// <summary>
        /// Moves the tutorial layer's shared text box, not the pointer, so the change holds for
        /// whatever step shows text next.
        /// </summary>
        public PointerData SetTextPosition(float y)
        {
            TutorialLayer.Instance.textBg.anchoredPosition = new Vector2(0, y);
            return this;
        }

        public PointerData HideText()
        {
            TutorialLayer.Instance.textBg.gameObject.SetActive(false);
            return this;
        }
    }
}
