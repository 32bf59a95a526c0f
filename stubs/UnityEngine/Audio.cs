// Stand-in for the Unity engine: audio sources and clips; nothing is heard, sounds played are noted.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    // time advances while the source is enabled.
    public sealed class AudioSource : Behaviour
    {
        public float volume = 1;
        public float time;

        public void PlayOneShot(AudioClip clip)
        {
            if (!enabled) { Debug.Log("Can not play a disabled audio source"); return; }
            Runtime.Print("sound: " + (clip == null ? "none" : clip.name));
        }
    }
}
