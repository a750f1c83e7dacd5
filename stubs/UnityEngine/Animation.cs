// Stand-in for Unity's legacy Animation and AnimationClip: a clip plays for its length; nothing moves.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        bool played;
        float start;

        public bool isPlaying { get { return played && clip != null && Time.time - start < clip.length; } }

        public bool Play() { played = clip != null; start = Time.time; return played; }
    }
}
