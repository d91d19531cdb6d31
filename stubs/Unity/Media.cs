// Stand-in for Unity's Animator, AudioSource and AudioClip (UnityEngine): an audio source holds its settings;
// no animation is evaluated and no sound is played.

namespace UnityEngine
{
    public sealed partial class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    public sealed partial class AudioClip : Object { }

    /// <summary>Sound is the device's: the source holds its clip, volume and loop.</summary>
    public sealed partial class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public void Play() { }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }
}
