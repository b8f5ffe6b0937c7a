/*
 * Moves its object to a random spot on the ground plane every 15 seconds, starting at once, for as
 * long as the object stays active.
 */
using UnityEngine;
using System.Collections;

public class RandomPosition : MonoBehaviour
{
    public float RandomX1, RandomX2, RandomZ1, RandomZ2;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(RePositionWithDelay());
    }

    IEnumerator RePositionWithDelay()
    {
        while (true)
        {
            SetRandomPosition();
            yield return new WaitForSeconds(15);
        }
    }

    void SetRandomPosition()
    {
        float Xrand = Random.Range(RandomX1, RandomX2);
        float Zrand = Random.Range(RandomZ1, RandomZ2);
        // Y is always set to 0, which discards the object's previous height.
        transform.position = new Vector3(Xrand, 0, Zrand);
    }
}
