/*
 * Serializable inspector entry pairing a name with an audio clip and a volume.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets._2D {
    [Serializable]
    class SoundEffect {
        public string name;
        public AudioClip audioClip;
        public float volume;
    }
}
