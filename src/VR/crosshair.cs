/*
 * On start, points this object the same way as the headniv found on it or its parents.
 */
using UnityEngine;
namespace VR
{
    public class crosshair : MonoBehaviour
    {
        public GameObject _camera;
        public headniv Head;
       
        void Start()
        {
            Head = GetComponentInParent<headniv>();
            transform.forward = Head.transform.forward;
        }
    }
}
