/*
 * Plays one-shot sound effects for game events through the AudioSource on the same object.
 * Managers calls Startup during its start sequence, which fetches that AudioSource and loads the
 * clips from Resources, and each public method then plays one clip. Startup must run before any
 * play method, because soundSource stays unset until then.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioEventsManags : Singletone<AudioEventsManags>, IGameManager
{
    public ManagerStatus status { get; private set; }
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

    public void Startup()
    {
        Debug.Log("Player manager starting...");

        soundSource = GetComponent<AudioSource>();
        // Resources.Load replaces any clip assigned in the Inspector, and the as-cast gives null
        // when the asset at that path is missing or is not an AudioClip.
        stepSound = Resources.Load("Audio/onestep") as AudioClip;
        attackSound = Resources.Load("Audio/swordswish") as AudioClip;
        losesound = Resources.Load("Audio/losesound") as AudioClip;
        interactSound = Resources.Load("Audio/click") as AudioClip;
        pickupsound = Resources.Load("Audio/pickup") as AudioClip;
        successsound = Resources.Load("Audio/success") as AudioClip;

        status = ManagerStatus.Started;
    }
    public void step()
    {
        // PlayOneShot mixes over whatever the source is already playing, so rapid calls overlap
        // instead of cutting each other off.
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
