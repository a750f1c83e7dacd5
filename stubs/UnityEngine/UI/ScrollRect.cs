// Stand-in for Unity UI's ScrollRect: moves its content by velocity each frame, with Unity's inertia.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public Vector2 velocity;

        /// <summary>
        /// Each axis: velocity *= decelerationRate^dt (unscaled time), zero under 1 unit a second,
        /// then the content moves by velocity * dt. Movement is unrestricted (no bounds).
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (content == null || velocity == Vector2.zero) return;
            float dt = Time.unscaledDeltaTime;
            Vector2 v = velocity;
            v.x = inertia ? Decay(v.x, dt) : 0;
            v.y = inertia ? Decay(v.y, dt) : 0;
            velocity = v;
            Vector3 p = content.localPosition;
            if (horizontal) p.x += v.x * dt;
            if (vertical) p.y += v.y * dt;
            content.localPosition = p;
        }

        float Decay(float speed, float dt)
        {
            speed *= Mathf.Pow(decelerationRate, dt);
            return Mathf.Abs(speed) < 1 ? 0 : speed;
        }

        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
    }
}
