/*
 * Spins the object one degree about its y axis per frame, so speed follows frame rate.
 */
using UnityEngine;

public class easyrotation : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0f, 1f, 0f);
    }
}
