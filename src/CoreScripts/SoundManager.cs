/*
 * A single SoundManager object is created lazily on the first use of Instance. AddComponent runs
 * Awake right away, which adds the AudioSource. Each PlayUiSound call then overwrites that
 * source's clip, volume and loop, so a new sound replaces the previous one.
 */
using UnityEngine;

namespace CoreScripts.SoundManagement {
    /// <summary>
    /// Plays the interface sounds, loaded from Resources by name, through one audio source.
    /// </summary>
    public class SoundManager : MonoBehaviour {
        private static SoundManager _instance;

        public static SoundManager Instance => _instance ??= new GameObject("SoundManager").AddComponent<SoundManager>();

        private AudioSource _uiAudioSource;

        private void Awake() {
            _uiAudioSource = gameObject.AddComponent<AudioSource>();
        }

        public void PlayUiSound(string soundName, float delay, float volume, bool loop) {
            _uiAudioSource.clip = Resources.Load<AudioClip>(soundName);
            _uiAudioSource.volume = volume;
            _uiAudioSource.loop = loop;
            _uiAudioSource.PlayDelayed(delay);
        }
    }
}
