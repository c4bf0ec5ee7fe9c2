/*
 * Holds the audio clips set in the inspector, grouped as game sounds, UI and music. The first
 * instance to wake becomes a static singleton that survives scene loads.
 */
using UnityEngine;

namespace PrilaLia{
    public class SoundList : MonoBehaviour {

        [Header("My game sounds")]
        public AudioClip HandWhoosh;
        public AudioClip HandHitsPole;
        public AudioClip CountdownBeep;
        public AudioClip CountdownGo;
        public AudioClip[] SkidSounds;
        public AudioClip CrossFinishLine;
        public AudioClip PressedStart;
        public AudioClip Crashed;
        public AudioClip Respawned;
        public AudioClip UnlockedNewDriver;
        public AudioClip SelectButton;

        [Header("UI")]
        public AudioClip AutoButton;
        public AudioClip Cash;
        public AudioClip Talk;
        public AudioClip HighScore;

        [Header("Music")]
        public AudioClip MusicMain;
        public AudioClip MusicMenu;

        static SoundList s_instance;
        public static SoundList Instance{
            get{
                return s_instance;
            }
        }

        /// <summary>
        /// A later copy, such as one in a reloaded scene, destroys its whole GameObject, so
        /// Instance keeps the first; Instance is null until an Awake has run.
        /// </summary>
        void Awake(){
            if( s_instance == null ) {
                s_instance = this;
                DontDestroyOnLoad( this.gameObject);
            } else {
                Destroy( this.gameObject);
            }
        }
    }
}
