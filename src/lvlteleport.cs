using UnityEngine;
using UnityEngine.SceneManagement;
public class lvlteleport : MonoBehaviour
{
    public int sceneNum;
    public int spawnNum;
  
    /// <summary>
    /// Only the LoadLvl call is guarded by the tag check; the save below runs for any collider
    /// entering.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player") 
         

        Singletone<LevelManager>.instance.LoadLvl(sceneNum, spawnNum);
        Singletone<SaveLoadManager>.instance.SaveCharacter();
    }
}
