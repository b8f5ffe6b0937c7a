/*
 * Drives a door through the Animator bool "open" and plays its sound when that state changes.
 * Activate opens it, sounding only if it was closed, and OnTriggerExit closes an open door.
 */
using UnityEngine;

public class opendoor : MonoBehaviour
{
    bool curState;
    AudioSource audio;
    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
        audio = GetComponent<AudioSource>();
    }

 
    private void Activate()
    {
        curState = anim.GetBool("open");
        anim.SetBool("open",true);
        if (!curState) audio.Play();
    }
    private void OnTriggerExit(Collider other) {
        if (anim.GetBool("open")){
        
         anim.SetBool("open",false);
         audio.Play();
        }
       
    }
}
