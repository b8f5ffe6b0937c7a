/*
 * Plays this object's AudioSource each time any collider enters its trigger.
 */
using UnityEngine;

namespace VR {
public class ballscript : MonoBehaviour
{
    AudioSource audio;
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other) {
        audio.Play();
    }
}
}
