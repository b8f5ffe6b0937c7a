/*
 * Moves an object back and forth by 0.25 units per frame, along its local x or z axis as
 * translateAxisX chooses. The world-space bounds x1, z1, x2 and z2 decide when it turns.
 */
using UnityEngine;



public class fruitmesh : MonoBehaviour
{
    
    public float x1, x2, z1, z2;
    public bool translateAxisX;
    public bool backandforth;
    void Start()
    {
        
        
    }

    void Update()
    {
      StepBackAndForth();
        
    }
	void StepBackAndForth()
	{
		
		
     
        
        // The forward leg runs while both world x is at most x1 and z is at most z1. On the first
        // frame either is exceeded, it turns without moving. For example, with x1 = 5 and moving
        // in world x, x goes 4.5, 4.75, 5.0, 5.25, then turns.
        if(backandforth) {
            if(transform.position.x <= x1) {
                if(transform.position.z <= z1) {
                 
                    if(translateAxisX) {
                        transform.Translate(0.25f, 0, 0);
                    }
                    else {
                        transform.Translate(0, 0, 0.25f);
                    }

                    
                }
                else {
                    backandforth = false;
                }
            }
            else {
                backandforth = false;
            }


        }
        else {
            // The return leg mirrors the forward one: it steps back while x is at least x2 and z
            // is at least z2, then turns forward again.
            if(transform.position.x >= x2) {
                if(transform.position.z >= z2) {
               
                
                    if(translateAxisX) {
                        transform.Translate(-0.25f, 0, 0);
                    }
                    else {
                        transform.Translate(0, 0, -0.25f);
                    }

                
                }
                else {
                    backandforth = true;
                }
            }
            else {
                backandforth = true;
            }
        }
      
	}
  
}
