/*
 * A collectible fruit that adds itself to the scene's pacmangame list on Awake and spins every
 * frame. When the player touches it, it adds a point, plays the pickup sound, leaves the list and
 * destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pacman {
public class fruit : MonoBehaviour
{
  private Pacman.pacmangame pacmanGame;
	private GameObject player;


     void Awake()
	{
		pacmanGame = FindObjectOfType<pacmangame>();
		pacmanGame.FruitCount.Add(this.gameObject);
		player = GameObject.FindGameObjectWithTag("Player");
		
	}
  
    void Update()
    {
           transform.Rotate(0f, 1f, 0f);
    }
    void OnTriggerEnter(Collider other) {
        if(other.gameObject == player) {
            Singletone<PlayerManager>.instance.Score ++;
            Singletone<AudioEventsManags>.instance.pickup();
            // Leaving the list frees a slot for pacmangame's dropper, which only spawns while
            // fewer than 25 fruits are listed.
            pacmanGame.FruitCount.Remove(gameObject);
            Destroy(gameObject);
        }
    }
}
}
