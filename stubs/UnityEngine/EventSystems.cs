// Stand-in for Unity's UnityEngine.EventSystems: the event system (current, pointer-over flag, selection),
// pointer event data and the handler interfaces. The console host drives it.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private static EventSystem currentSystem;
        /// <summary>True while the host delivers a click on a UI element.</summary>
        internal static bool pointerOverUI;

        /// <summary>The enabled event system of the scene; a plain one if the scene has none.</summary>
        public static EventSystem current
        {
            get
            {
                if (currentSystem == null)
                {
                    currentSystem = new EventSystem();
                }
                return currentSystem;
            }
            set { currentSystem = value; }
        }

        public GameObject currentSelectedGameObject { get; private set; }

        public bool IsPointerOverGameObject() { return pointerOverUI; }
        public bool IsPointerOverGameObject(int pointerId) { return pointerOverUI; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        private void OnEnable()
        {
            if (currentSystem == null || currentSystem.gameObject == null)
            {
                currentSystem = this;
            }
        }

        private void OnDisable()
        {
            if (currentSystem == this)
            {
                currentSystem = null;
            }
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public GameObject pointerPress { get; set; }
        public int clickCount { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
