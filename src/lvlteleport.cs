using UnityEngine;
using UnityEngine.SceneManagement;
public class lvlteleport : MonoBehaviour
{
    public int sceneNum;
    public int spawnNum;
  
    /// <summary>
    /// Only the player entering loads the level and saves.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player") 
        {

        Singletone<LevelManager>.instance.LoadLvl(sceneNum, spawnNum);
        Singletone<SaveLoadManager>.instance.SaveCharacter();
        }
    }
}
