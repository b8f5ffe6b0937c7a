using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace VR {
    public class DebugMenu : Singletone<DebugMenu> {
         
        /// <summary>
        /// Member order sets the int values: room is 0, street 1, shool 2.
        /// </summary>
        public enum  Levels {
        
         room,
         street,
         shool
        }

        public Levels level;
    
        /// <summary>
        /// Adds 100 coins with no cap and no save.
        /// </summary>
        public void GiveMoney()
        {
            Singletone<InventoryManager>.instance.Coins += 100;
        }
    
        /// <summary>
        /// Loads the chosen level at spawn 0; the levels stand at build scenes 2, 3 and 4.
        /// </summary>
        public void LvlTeleport() {
            Singletone<LevelManager>.instance.LoadLvl((int)level + 2, 0);
        }
    

    }
}
