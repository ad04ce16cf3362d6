// Stand-in for UnityEngine.Events, UnityEngine.EventSystems and UnityEngine.UI: events, the pointer's clicks and drags, texts, images, buttons and scroll views.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    /// <summary>Listeners added at run time; they are not copied by Instantiate.</summary>
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray()) a();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }

    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public bool dragging { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() => isActiveAndEnabled;
    }

    /// <summary>Turns the pointer into clicks and drags on the object it is over, as Unity's input module does.</summary>
    public class EventSystem : UIBehaviour
    {
        const float dragThreshold = 10f;
        [NonSerialized] PointerEventData pointer;

        public static EventSystem current { get; set; }

        void OnEnable() { current = this; }

        void OnDisable()
        {
            if (current == this) current = null;
        }

        /// <summary>Hits the object the pointer is over, when it and its parents are active and it holds a raycast-target graphic.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            GameObject over = Player.pointerOver;
            if (over && over.activeInHierarchy)
            {
                UI.Graphic g = over.GetComponent<UI.Graphic>();
                if (g != null && g.raycastTarget && g.isActiveAndEnabled) raycastResults.Add(new RaycastResult { gameObject = over });
            }
        }

        static GameObject HandlerOf<T>(GameObject go)
        {
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
            {
                if (t.gameObject.GetComponent<T>() != null) return t.gameObject;
            }
            return null;
        }

        static void Execute<T>(GameObject go, Action<T> call)
        {
            if (go == null) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is T handler && (!(c is Behaviour b) || b.isActiveAndEnabled)) call(handler);
            }
        }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                List<RaycastResult> hits = new List<RaycastResult>();
                pointer = new PointerEventData(this) { position = Input.mousePosition, pressPosition = Input.mousePosition };
                RaycastAll(pointer, hits);
                GameObject hit = hits.Count > 0 ? hits[0].gameObject : null;
                pointer.pointerPress = HandlerOf<IPointerClickHandler>(hit);
                pointer.pointerDrag = HandlerOf<IBeginDragHandler>(hit) ?? HandlerOf<IDragHandler>(hit) ?? HandlerOf<IEndDragHandler>(hit);
                return;
            }
            if (pointer == null) return;
            Vector2 now = Input.mousePosition;
            pointer.delta = now - pointer.position;
            pointer.position = now;
            if (pointer.pointerDrag != null && !pointer.dragging && Vector2.Distance(now, pointer.pressPosition) >= dragThreshold)
            {
                pointer.dragging = true;
                Execute<IBeginDragHandler>(pointer.pointerDrag, h => h.OnBeginDrag(pointer));
            }
            if (pointer.dragging && pointer.delta != Vector2.zero) Execute<IDragHandler>(pointer.pointerDrag, h => h.OnDrag(pointer));
            if (Input.GetMouseButtonUp(0))
            {
                PointerEventData done = pointer;
                pointer = null;
                if (done.dragging)
                {
                    Execute<IEndDragHandler>(done.pointerDrag, h => h.OnEndDrag(done));
                    return;
                }
                List<RaycastResult> hits = new List<RaycastResult>();
                RaycastAll(done, hits);
                GameObject hit = hits.Count > 0 ? hits[0].gameObject : null;
                if (done.pointerPress != null && HandlerOf<IPointerClickHandler>(hit) == done.pointerPress)
                {
                    Execute<IPointerClickHandler>(done.pointerPress, h => h.OnPointerClick(done));
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Art is blank here, so there is no native size to take.</summary>
        public void SetNativeSize() { }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && interactable) onClick.Invoke();
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        /// <summary>
        /// A plain field here, so setting it moves nothing; in Unity this is a property that
        /// scrolls content to that position.
        /// </summary>
        public float horizontalNormalizedPosition;
    }
}
