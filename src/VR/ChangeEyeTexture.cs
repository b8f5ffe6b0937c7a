/*
 * Each time Space is released, switches slot 1 of this object's renderer to the next eye material,
 * and re-applies face in slot 0 and hohozome in slot 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace VR
{
    public class ChangeEyeTexture : MonoBehaviour
    {
        public Material[] _material;
        public Material hohozome;
        public Material face;
        private int i;
        public int num = 1;
        public int size = 7;
        // Use this for initialization
        void Start()
        {
            i = 0;
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyUp(KeyCode.Space))
            {
                i++;
                // i wraps to 0 when it reaches size, so with size 7 successive presses pick
                // indices 1 to 6 and then 0. _material needs at least size entries.
                if (i == size)
                {
                    i = 0;
                }
                // Renderer.materials returns a copy, so the edited array must be assigned back for
                // the change to show. The renderer needs at least three material slots.
                Material[] _mat = GetComponent<Renderer>().materials;
                _mat[0] = face;
                _mat[1] = _material[i];
                _mat[2] = hohozome;

                GetComponent<Renderer>().materials = _mat;
            }
        }
    }
}
