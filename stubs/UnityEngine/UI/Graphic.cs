// Stand-in for Unity UI's Graphic, MaskableGraphic, Text and Image: they keep what is set; the host prints Texts.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] float fill = 1f;
        Sprite overridden;

        public Sprite sprite;

        /// <summary>Shown instead of sprite while set; reads back the sprite shown.</summary>
        public Sprite overrideSprite
        {
            get { return overridden != null ? overridden : sprite; }
            set { overridden = value; }
        }

        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }
}
