/*
 * Sets up the city scene in one of two modes, chosen by GameSettings.pacman. Pacman mode plays
 * night audio, activates pacman, hides the nightDisable objects, uses skybox 0 and starts the
 * fruit dropper. Otherwise it plays day audio, shows those objects, hides pacman and uses skybox
 * 3. Each fruit adds and removes itself from FruitCount, and that list's size is what the dropper
 * checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Pacman {
public class pacmangame : MonoBehaviour
{
    [SerializeField] private GameObject pacman;
    public GameObject[] nightDisable;
    [SerializeField] private GameObject[] fruitmeshes;
	[SerializeField] private GameObject[] fruitprefabs;
    AudioSource audio;
    

    
    GameObject Fruit;
    public List<GameObject> FruitCount = new List<GameObject>();
    void Start()
    {
        audio = GetComponent<AudioSource>();

        if(Singletone<GameSettings>.instance.pacman) {
            
            audio.clip = Resources.Load("Audio/citynight") as AudioClip;
            audio.Play();
            pacman.SetActive(true);
            foreach (var night in nightDisable)
            {
                    night.SetActive(false);
            }
       
        StartCoroutine(FruitDropper());
        RenderSettings.skybox = Singletone<GameSettings>.instance.skybox[0];
        }

        else {
            
            audio.clip = Resources.Load("Audio/cityday") as AudioClip;
            audio.Play();
     
        foreach (var night in nightDisable)
        {
                night.SetActive(true);
        }
        pacman.SetActive(false);

        RenderSettings.skybox = Singletone<GameSettings>.instance.skybox[3];

        }
    }
     IEnumerator FruitDropper()
        {
            while (true)
            {
               // The loop has no exit, so it runs until the coroutine's object is disabled or
               // destroyed, trying one drop per second.
               if(FruitCount.Count < 25 )Fruitdrop();

                yield return new WaitForSeconds(1);
            }
        }
        
       private void Fruitdrop()
        {

            if (FruitCount.Count < 25)
            {	
                	// The int Random.Range excludes its upper bound, so only prefabs 1 and 2 are
                	// picked here, and the position below comes from meshes 1 to 5.
                	Fruit = Instantiate(fruitprefabs[Random.Range(1,3)]);
				
               
                    Fruit.transform.position = fruitmeshes[Random.Range(1, 6)].transform.position;

            }
           


        }
    
}
}
