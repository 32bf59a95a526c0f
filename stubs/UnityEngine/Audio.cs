// Stand-in for the Unity engine: audio sources and clips; nothing is heard, sounds played are noted.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    // time advances while the source is enabled; the volume stays between 0 and 1.
    public sealed class AudioSource : Behaviour
    {
        float level = 1;
        public float time;

        public float volume { get { return level; } set { level = System.Math.Max(0, System.Math.Min(1, value)); } }

        public void PlayOneShot(AudioClip clip)
        {
            if (!enabled) { Debug.Log("Can not play a disabled audio source"); return; }
            Runtime.Print("sound: " + (clip == null ? "none" : clip.name));
        }
    }
}
