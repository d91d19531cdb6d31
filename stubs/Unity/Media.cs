// Stand-in for Unity's Animator, AudioSource and AudioClip (UnityEngine): they hold their parameters and state;
// no animation is evaluated and no sound is played.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Parameters kept by name.</summary>
    public sealed partial class Animator : Behaviour
    {
        readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => _bools[name] = value;
    }

    public sealed partial class AudioClip : Object { }

    /// <summary>Sound is the device's: the source holds its clip, volume, loop and whether it plays.</summary>
    public sealed partial class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => isPlaying = true;
    }
}
