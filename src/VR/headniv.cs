/*
 * Rotates the head from the device gyroscope when one exists, otherwise from the mouse. Init locks
 * and hides the cursor and picks the mode and pitch offset, and HeadRotation, called from
 * PlayerController's LateUpdate, applies the chosen mode.
 */
using UnityEngine;

namespace VR
{
    public class headniv : MonoBehaviour
    {
        public Quaternion pc_mov;
        public Gyroscope gyro;
        private float headAngle;
        public bool vr;
        public Animator anim;

        void Start()
        {
            anim = GetComponentInParent<Animator>();
            Init();
        }

        public void HeadRotation()
        {

            if (vr) 
            {
                ApplyGyroRotation();
            }
            else
            {
                ApplyHandRotation();
            }
        }

        public void Init()
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            if (SystemInfo.supportsGyroscope)
            {
                gyro = Input.gyro;
                gyro.enabled = true;
                // The pitch offset differs by mode, 90 with a gyroscope and 180 without; only the
                // gyro path reads it.
                headAngle = 90;
                vr = true;
            }
            else
            {   
                headAngle = 180;
                vr = false;
            }
        }

        void ApplyGyroRotation()
        {
            transform.rotation = Input.gyro.attitude;
            // The gyro attitude is turned 180 about its local Z, then pitched by headAngle and
            // turned 180 about world Y to become a head rotation. Reordering these rotations gives
            // a different result.
            transform.Rotate(0f, 0f, 180f, Space.Self);
            transform.Rotate(headAngle, 180f, 0f, Space.World);
        }

        void ApplyHandRotation()
        {
            // Horizontal mouse movement adds 20 degrees of yaw per axis unit and the scroll wheel
            // pitches 10 degrees per notch, inverted; pc_mov keeps the running total between
            // frames.
            pc_mov = Quaternion.Euler(pc_mov.eulerAngles.x + Input.mouseScrollDelta.y * -10f,
                pc_mov.eulerAngles.y + 20 * Input.GetAxis("Mouse X"), pc_mov.eulerAngles.z);
            transform.rotation = pc_mov;
        }
    }
}
