// Stand-in for Unity's UnityEngine.EventSystems: the event system (current, pointer-over flag, selection)
// and the pointer event data of ScrollRect's drag methods. The console host drives it.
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

    public class PointerEventData
    {
    }
}
