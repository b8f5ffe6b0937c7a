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
            // Fires for any collider leaving, not only the player; a growing menu stops growing.
            StopAllCoroutines();
            StartCoroutine(Hide());
        }

        IEnumerator Show()
        {
            // Adds 0.1 each frame until full size; from 0.01 it ends at about 1.01.
            while (gameObject.transform.localScale.x < 1)
            {
                gameObject.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                yield return null;
            }
        }

        IEnumerator Hide()
        {
            gameObject.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            yield break;
        }
    }
}
