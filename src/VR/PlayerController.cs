/*
 * Moves a first-person character on the ground and lets it use what the centre of the view points
 * at. Each Update drives the animator, snaps the body onto the ground with a short downward ray,
 * and, only when grounded, raises drag, handles tagged objects hit by a camera ray, and casts a UI
 * ray from a fixed screen point to press world buttons or else walk while any key is held.
 * LateUpdate turns the head through headniv and eases the body toward it. The Interacting and
 * walking flags are shared between these paths to block a second press during a button
 * interaction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace VR
{
    public class PlayerController : MonoBehaviour
    {
        /// <summary>
        /// The object currently under the camera ray; each Outline coroutine compares against it
        /// every frame to know when to restore its shader.
        /// </summary>
        private GameObject activeObj;
        [SerializeField]
        private Camera eventcamera;
        [SerializeField]
        private Button onclick;

        //stats
        [Header("Stats")]
        private int size;

        //States
        [Header("States")]
        public bool isGround;
        public bool walking;
        public string anim_string;
        /// <summary>
        /// True for half a second after a button press while Interact runs; it blocks new
        /// interactions and, in PushButton, the walk path when no UI is hit.
        /// </summary>
        private bool Interacting;
        /// <summary>
        /// Fixed screen point for the UI raycast, computed once in Start.
        /// </summary>
        private Vector3 crosshair;
        /// <summary>
        /// The ground ray starts this far above the feet and reaches exactly this far, so it only
        /// hits ground between the feet and that height.
        /// </summary>
        public float toGround = 0.5f;
        public float WalkSpeed = 1.5f;
        public float RunSpeed = 5f;
        public float delta;
        /// <summary>
        /// Set in Start to every layer except layer 10.
        /// </summary>
        public LayerMask ignoreLayers;

        public headniv Head;
        [SerializeField]
        public Animator anim;
        public Rigidbody rigid;

        //ray
        [Header("Raycast")]
        private List<RaycastResult> results = new List<RaycastResult>();
        private PointerEventData pointerData = new PointerEventData(EventSystem.current);
        void Start()
        {
            // The player goes to layer 9, while ~(1 << 10) clears bit 10 and keeps every other
            // layer in the ground mask.
            gameObject.layer = 9;
            ignoreLayers = ~(1 << 10);
            rigid = GetComponent<Rigidbody>();
            Head = GetComponentInChildren<headniv>();
            // headniv's own Start also calls Init; both calls set the same cursor and gyro state.
            Head.Init();
            SetUpRigid();
            SetUpAnim();
            // size is never assigned in this class, so it is 0 and the point is the screen centre,
            // e.g. (960, 540) on 1920x1080; a nonzero size would shift x left by size/4 and y up
            // by size/2 with integer division.
            crosshair = new Vector2(eventcamera.pixelWidth / 2 - size / 4, eventcamera.pixelHeight / 2 + size / 2);
        }

        #region CORE METHODS

        void Update()
        {
            SetAnim();
            delta = Time.deltaTime;

            // OnGround also moves the body onto the hit point, so this line changes position as
            // well as reading state.
            isGround = OnGround();
            if (!isGround)
            {
                // In the air drag is zero so falling is not slowed, and no input is handled until
                // the ground ray hits again.
                rigid.drag = 0;
                return;
            }
            else
            {
                rigid.drag = 5;
                Activate();
                PushButton();
                // While any key is held, walking stays as PushButton left it; it is cleared only
                // on a grounded frame with no key held.
                if (Input.anyKey)
                {
                    return;
                }
                walking = false;
            }
        }

        void LateUpdate()
        {
            Head.HeadRotation();
            // A dot product below 0.5 means the body's forward and the head's backward are more
            // than 60 degrees apart, since cos 60 = 0.5, so the body is eased toward the head.
            if (Vector3.Dot(transform.forward, -Head.transform.forward) < 0.5f)
            {
                SynchronizeBody();
            }
        }

        #endregion

        #region DISPLAY METHODS

        void PushButton()
        {
            pointerData.position = crosshair;
            // results is reused across frames and cleared at the end of this method, so each call
            // sees only this frame's hits.
            EventSystem.current.RaycastAll(pointerData, results);
            if ((results.Count == 0) && (!Interacting))
            {
                onclick = null;
                EventSystem.current.SetSelectedGameObject(null);
                if (Input.anyKey)
                {
                    SynchronizeBody();
                    Walk();
                }
            }
            // results[0] decides the layer and distance test, while the Button is taken from the
            // last entry.
            if (results.Count > 0)
            {
                float dist = Vector3.Distance(results[0].gameObject.transform.position, transform.position);
                // Only a WorldUI-layer hit within 2.5 units counts as a press target; any other
                // hit lets a held key walk instead.
                if ((results[0].gameObject.layer == LayerMask.NameToLayer("WorldUI")) && (dist < 2.5f))
                {
                    onclick = results[results.Count - 1].gameObject.GetComponent<Button>();
                    if (onclick)
                        onclick.Select();
                    // A press starts Interact only when no interaction is running and the player
                    // is not walking; otherwise a held key only sets the walking animator bool to
                    // false.
                    if (Input.anyKey && !Interacting && onclick && !walking)
                    {
                        StartCoroutine(Interact(results));
                    }
                    else if (Input.anyKey)
                    {
                        anim.SetBool("walking", false);
                    }
                }
                else if (Input.anyKey)
                {
                    SynchronizeBody();
                    Walk();
                }
            }
            results.Clear();
        }

        void Activate()
        {
            Debug.DrawRay(eventcamera.gameObject.transform.position, eventcamera.gameObject.transform.forward, Color.yellow, 1.5f);
            RaycastHit ray;
            // The ray reaches 1.5 units along the camera's forward; a miss or a hit without the
            // ActiveObject tag clears activeObj, which ends any running Outline loop.
            if (Physics.Raycast(eventcamera.gameObject.transform.position, eventcamera.gameObject.transform.forward, out ray, 1.5f))
            {
                if (ray.transform.gameObject.tag == "ActiveObject")
                {
                    GameObject looked = activeObj;
                    activeObj = ray.transform.gameObject;
                    // One Outline coroutine starts when the object is first looked at; it restores
                    // the shader it saved once activeObj is no longer that object.
                    if (looked != activeObj)
                        StartCoroutine(Outline(ray.transform.gameObject));
                    // anyKeyDown is true only on the frame a key goes down, so one press sends one
                    // Activate message.
                    if ((!walking) && (Input.anyKeyDown))
                    {
                        ray.transform.gameObject.SendMessage("Activate");
                        Singletone<AudioEventsManags>.instance.interact();
                    }
                }
                else
                {
                    activeObj = null;
                }
            }
            else
            {
                activeObj = null;
            }
        }

        void Walk()
        {
            if (!isGround) return;
            walking = true;
            anim.SetBool("running", false);
            // anim_string names the animator bool that SetAnim sets from walking on each Update.
            anim_string = "walking";
            // The model faces backwards, so forward motion uses -transform.forward; the 180 degree
            // offsets in SynchronizeBody follow the same rule.
            rigid.velocity = transform.forward * WalkSpeed * -1;
        }

        void SynchronizeBody()
        {
            // Body and head each lerp toward the other with a 180 degree offset at 20 times
            // deltaTime; at 60 fps a third of the gap closes per call.
            transform.eulerAngles = new Vector3(0, Mathf.LerpAngle(transform.eulerAngles.y, Head.gameObject.transform.eulerAngles.y + 180, 20 * Time.deltaTime), 0);
            Head.gameObject.transform.eulerAngles = new Vector3(Head.transform.eulerAngles.x, Mathf.LerpAngle(Head.transform.eulerAngles.y, transform.eulerAngles.y + 180, 20 * Time.deltaTime), Head.gameObject.transform.eulerAngles.z);
        }

        void SetUpRigid()
        {
            rigid = GetComponent<Rigidbody>();
            // Heavy mass, very high angular drag and frozen X and Z rotation keep the body
            // upright, turning only about Y.
            rigid.mass = 250;
            rigid.angularDrag = 999;
            rigid.drag = 5;
            rigid.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        }

        void SetUpAnim()
        {
            anim.applyRootMotion = false;
        }

        void SetAnim()
        {
            anim.SetBool(anim_string, walking);
        }

        bool OnGround()
        {
            bool r = false;
            Vector3 origin = transform.position + (Vector3.up * toGround);
            Vector3 dir = -Vector3.up;
            float dis = toGround;
            RaycastHit hit;
            if (Physics.Raycast(origin, dir, out hit, dis, ignoreLayers))
            {
                r = true;
                Vector3 targetPos = hit.point;
                // Snapping to hit.point every grounded frame keeps the feet on the surface; ground
                // up to toGround above the feet lifts the body onto it.
                transform.position = targetPos;
            }
            return r;
        }

        #endregion

        #region IENUMERATORS

        IEnumerator Interact(List<RaycastResult> results)
        {
            if (!Interacting)
            {
                Interacting = true;
                walking = false;
                // Takes the Button from the last result, as PushButton does, and invokes its
                // onClick directly.
                Button onclick = results[results.Count - 1].gameObject.GetComponent<Button>();
                Singletone<AudioEventsManags>.instance.interact();
                onclick.onClick.Invoke();
                results.Clear();
                // Interacting stays true for 0.5 s, so a held key cannot fire the button again on
                // every frame.
                yield return new WaitForSeconds(0.5f);
                Interacting = false;
            }
        }

        IEnumerator Outline(GameObject hit)
        {
            Shader old;
            // The first material's shader is saved so it can be put back when the loop ends.
            old = hit.GetComponent<Renderer>().materials[0].shader;

            while (activeObj == hit)
            {
                // The highlight shader is set again every frame while this object is looked at.
                hit.GetComponent<Renderer>().materials[0].shader = Shader.Find("Mobile/VertexLit");
                yield return null;
            }
            hit.GetComponent<Renderer>().materials[0].shader = old;
        }
        #endregion
    }
}
