/*
 * Keeps the last woken manager in a static field so any code can play a clip through it,
 * optionally after a delay, by running a coroutine on that object.
 */
using System.Collections;
using UnityEngine;

namespace PrilaLia
{
    /// <summary>
    /// Plays sound effects through the AudioSource of the scene's one sound manager object.
    /// </summary>
    public class SimpleSoundManager : MonoBehaviour
    {
        [SerializeField] private AudioSource m_audioSource;

        static SimpleSoundManager s_instance;

        void Awake()
        {
            s_instance = this;
        }

        /// <summary>
        /// Needs Awake to have run first; each call starts its own coroutine, so calls never wait
        /// on one another.
        /// </summary>
        public static void PlayEffect(AudioClip clip, float delay = 0f)
        {
            s_instance.StartCoroutine(s_instance.PlayEffectCoroutine(clip, delay));
        }

        private IEnumerator PlayEffectCoroutine(AudioClip clip, float delay)
        {
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }
            m_audioSource.PlayOneShot(clip);
        }
    }
}
