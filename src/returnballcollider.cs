/*
 * When the pushtarget object leaves this trigger, it is moved back to the start object's position;
 * other colliders are ignored.
 */
using UnityEngine;

public class returnballcollider : MonoBehaviour
{
    [SerializeField] public GameObject pushtarget;
    public GameObject start;
    private float force = 50.0f;
   
    public void OnTriggerExit(Collider other) {
        if(other.gameObject == pushtarget) {
        
            other.transform.position = start.transform.position;
            
        }       
        

    }
}
