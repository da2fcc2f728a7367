/*
 * Plays one-shot clips named by Sounds values (Sounds.Goal loads "Sounds/Goal") through one
 * AudioSource added in Awake; the Play extension reaches the manager through
 * SingletonBehaviour.Instance, which creates it if needed.
 */
using UnityEngine;

namespace Common {

    public enum Sounds { Coin, Goal, Die, Forward, Back }

    public class SoundManager : SingletonBehaviour<SoundManager> {

        AudioSource		m_source;

        void Awake()
        {
            m_source = gameObject.AddComponent<AudioSource>();
        }

        public void Play(Sounds sound)
        {
            m_source.PlayOneShot(Util.Load<AudioClip>("Sounds/" + sound));
        }
    }

    public static class SoundsExtensions {

        public static void Play(this Sounds sound)
        {
            SoundManager.Instance.Play(sound);
        }
    }
}
