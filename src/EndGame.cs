/*
 * Makes the parent AI character chase the player and ends the level when it gets close. The player
 * must be inside this trigger, inside the view cone and not hidden behind another collider. Awake
 * caches the parent's AICharacterControl and its starting target. OnTriggerStay retargets the AI
 * to the player while it is seen, and OnTriggerExit restores the starting target.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;


public class EndGame : MonoBehaviour
{
    public GameObject player;
    public AICharacterControl ai;
    
   
    private Transform originalTarget; 
    public bool playerinsight;
    public Transform personalLastSighting;
    public float fieldofViewAngle = 130f;
    void Awake()
    {
        ai = GetComponentInParent<AICharacterControl>();
        originalTarget = ai.target;
        player = GameObject.FindGameObjectWithTag("Player");

    }
  
    void OnTriggerStay(Collider other) {
        if(other.gameObject.tag == "Player") {
            // Reset on every physics step, so playerinsight stays true only on steps where the
            // view checks pass.
            playerinsight = false;
            Vector3 directionToTarget = other.transform.position - transform.position;
			float angle = Vector3.Angle(directionToTarget, transform.forward);
            // The cone is split around forward, so with the default 130 the player must lie within
            // 65 degrees on either side.
            if(angle < fieldofViewAngle *0.5f ) {
                    RaycastHit hit;
                    // The ray starts half a unit up and reaches 4 units; the first hit must be the
                    // player, so walls and other colliders block the sight.
                    if (Physics.Raycast(transform.position + transform.up/2, directionToTarget.normalized,out hit, 4.0f) && hit.collider.gameObject.tag == "Player") {
                        // This stores the player's Transform itself, so the AI target keeps
                        // following the player as it moves.
                        personalLastSighting = player.transform;
                        
                        ai.target = personalLastSighting;
                        playerinsight = true;
                        // Within 1 unit, the code loads scene 2 at spawn 0 and plays the lose
                        // sound.
                        if(Vector3.Distance(transform.position, player.transform.position) < 1.0f)
                        {
                        Singletone<LevelManager>.instance.LoadLvl(2,0);
                        Singletone<AudioEventsManags>.instance.lose();
                        }
                        
                    }
            }
        } 
    }
    public void OnTriggerExit(Collider other) {
        if(other.gameObject.tag == "Player") {
            ai.target = originalTarget;
        }
    }
}
