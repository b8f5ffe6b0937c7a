// Stand-in for Unity's UI and event system (UnityEngine.UI, .Events, .EventSystems): only what the
// game's scripts call. RaycastAll lists the active objects holding a Button or Text that the ray of
// the first active camera through the pointer crosses, nearest first.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        event Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
        public void Select() => EventSystem.current.SetSelectedGameObject(gameObject);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        /// <summary>
        /// This stub ignores the event system passed in, whereas Unity's event data keeps it.
        /// </summary>
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public float distance;
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake() => current = this;

        /// <summary>
        /// This stub only stores the object, whereas Unity's also sends deselect and select events
        /// to the old and new objects.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            Camera camera = FindObjectOfType<Camera>();
            Vector3 direction = camera.ScreenDirection(eventData.position);
            foreach (GameObject g in Engine.Active())
            {
                if ((g.GetComponent<UI.Button>() != null || g.GetComponent<UI.Text>() != null) && Physics.Enters(g.transform, camera.transform.position, direction, out float distance))
                {
                    raycastResults.Add(new RaycastResult { gameObject = g, distance = distance });
                }
            }
            raycastResults.Sort((a, b) => a.distance.CompareTo(b.distance));
        }
    }
}
