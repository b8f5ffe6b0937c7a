/*
 * On Start, moves the Player-tagged object to the spawn whose index is LevelManager's
 * currSceneexit; that index must be within spawns.
 */
using UnityEngine;

namespace VR {
public class spawnmanager : MonoBehaviour
{
    public GameObject player;

   
    public GameObject[] spawns;
    
   void Start()
    {
        

        player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = spawns[Singletone<LevelManager>.instance.currSceneexit].transform.position;
        
    }

    
}
}
