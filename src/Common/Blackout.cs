/*
 * Moves the black screen's alpha linearly to 0 on FadeIn or to 1 on FadeOut over 0.3 seconds of
 * frame time, starting from its current value, then runs the callback if one is given.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Common {

    /// <summary>
    /// The black screen between states.
    /// </summary>
    public class Blackout : MonoBehaviour {

        public float alpha { get; private set; }

        public void FadeIn(Action done)
        {
            StartCoroutine(Fade(0f, done));
        }

        public void FadeOut(Action done)
        {
            StartCoroutine(Fade(1f, done));
        }

        IEnumerator Fade(float to, Action done)
        {
            float from = alpha;
            for(float t = 0f; t < 0.3f; t += Time.deltaTime)
            {
                // For example, fading from 1 to 0, alpha is 0.5 at t = 0.15.
                alpha = from + (to - from) * t / 0.3f;
                yield return 0;
            }
            alpha = to;
            Util.SafeInvoke(done);
        }
    }
}
