// Stand-in for Unity's audio (AudioSource, AudioClip, AudioListener): nothing is heard; a source plays for its clip's length.
namespace UnityEngine
{
    /// <summary>A placeholder clip: only its name and length.</summary>
    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class AudioListener : Behaviour { }

    /// <summary>isPlaying is true from Play until the clip's length has passed; while loop is on, it stays true.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;

        [SerializeField] bool looping;
        bool playing;
        float start;

        public bool loop
        {
            get { return looping; }
            set
            {
                // Turning loop off lets the current pass finish.
                if (looping && !value && playing && Length > 0)
                {
                    start += Mathf.Floor((Time.time - start) / Length) * Length;
                }
                looping = value;
            }
        }

        float Length { get { return clip == null ? 0 : clip.length; } }

        public bool isPlaying
        {
            get
            {
                if (playing && !looping && Time.time - start >= Length) playing = false;
                return playing;
            }
        }

        public void Play() { playing = clip != null; start = Time.time; }
    }
}
