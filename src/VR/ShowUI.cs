using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace VR
{
    /// <summary>
    /// The menu grows when the player enters the trigger and shrinks back to 0.01 when anything
    /// leaves.
    /// </summary>
    public class ShowUI : MonoBehaviour
    {
        private GameObject Menu;

        // Start is called before the first frame update
        void Start()
        {
            gameObject.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        }

        void OnTriggerEnter(Collider other)
        {
            Debug.Log("Enter");
            if (other.gameObject.GetComponent<PlayerController>())
            {
                StartCoroutine(Show());
            }
        }

        void OnTriggerExit(Collider other)
        {
            Debug.Log("Exit");
            // Fires for any collider leaving, not only the player.
            StartCoroutine(Hide());
        }

        IEnumerator Show()
        {
            // This adds 0.1 only once per entry, because the coroutine ends after a single frame.
            // Starting from 0.01 a float never equals exactly 1.
            gameObject.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
            if (gameObject.transform.localScale.x == 1)
            {
                yield break;
            }
            yield return null;
        }

        IEnumerator Hide()
        {
            gameObject.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            yield break;
        }
    }
}
