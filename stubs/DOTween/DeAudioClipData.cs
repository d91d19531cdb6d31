// Stand-in for DeAudio's clip holder (DG.DeAudio): a serialized clip with its volume.
using System;
using UnityEngine;

namespace DG.DeAudio
{
    [Serializable]
    public partial class DeAudioClipData
    {
        public AudioClip clip;
        public float volume = 1f;
    }
}
