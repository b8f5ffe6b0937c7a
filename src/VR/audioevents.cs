/*
 * Plays one-shot sound effects through the AudioSource on its own object. It loads the same
 * Resources clips as AudioEventsManags, but as a standalone component set up in its own Start, not
 * by Managers. Each public method plays one clip, and any call made before Start has run finds
 * soundSource unset.
 */
using UnityEngine;

namespace VR
{
    [RequireComponent(typeof(AudioSource))]
    public class audioevents : MonoBehaviour
    {
        private AudioSource soundSource;

        [Header("Sounds")]
        [SerializeField]
        AudioClip stepSound;
        [SerializeField]
        AudioClip hitSound;
        [SerializeField]
        AudioClip attackSound;
        [SerializeField]
        AudioClip jumpSound;
        [SerializeField]
        AudioClip interactSound;
        [SerializeField]
        AudioClip losesound;
        [SerializeField]
        AudioClip pickupsound;
        [SerializeField]
        AudioClip successsound;
        void Start()
        {
            soundSource = GetComponent<AudioSource>();
            // Clips loaded here replace any Inspector assignments, and a missing or non-audio
            // asset at a path leaves that field null.
            stepSound = Resources.Load("Audio/onestep") as AudioClip;
            attackSound = Resources.Load("Audio/swordswish") as AudioClip;
            losesound = Resources.Load("Audio/losesound") as AudioClip;
            interactSound = Resources.Load("Audio/click") as AudioClip;
            pickupsound = Resources.Load("Audio/pickup") as AudioClip;
            successsound = Resources.Load("Audio/success") as AudioClip;
        }

        public void step()
        {
            // PlayOneShot mixes over anything already playing on the source, so rapid calls such
            // as repeated steps overlap instead of restarting.
            soundSource.PlayOneShot(stepSound);
        }
        public void attack()
        {
            soundSource.PlayOneShot(attackSound);
        }
        public void lose()
        {
            soundSource.PlayOneShot(losesound);
        }
        public void interact()
        {
            soundSource.PlayOneShot(interactSound);
        }
        public void pickup()
        {
            soundSource.PlayOneShot(pickupsound);
        }
        public void success()
        {
            soundSource.PlayOneShot(successsound);
        }
    }
}
