/*
 * UI callbacks that refresh the score and coin texts from PlayerManager and InventoryManager, and
 * forward scene loads, exit, and character save, load and reset to the LevelManager and
 * SaveLoadManager singletons.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VR
{
    public class PlayerUI : MonoBehaviour
    {
        public Text Coins;
        public Text Score;
        public Text Inventory;
        /// <summary>
        /// Only Score and Coins are written here; Inventory is left as it is.
        /// </summary>
        public void EventUpdate()
        {
            Score.text = Singletone<PlayerManager>.instance.Score.ToString();
            Coins.text = Singletone<InventoryManager>.instance.Coins.ToString();
        }

        public void ExitGame()
        {
            Singletone<LevelManager>.instance.ExitGame();
        }

        /// <summary>
        /// LoadLvl takes two numbers; LoadStreet, LoadSchooltoStreet and LoadSchooltoRoof share the
        /// first value 3 and pass 0, 1 and 2 as the second.
        /// </summary>
        public void LoadStreet()
        {
            Singletone<LevelManager>.instance.LoadLvl(3,0);
        }

        public void LoadRoom()
        {
            Singletone<LevelManager>.instance.LoadLvl(2, 0);
        }

        public void LoadStreettoSchool()
        {
            Singletone<LevelManager>.instance.LoadLvl(4, 0);
        }

        public void LoadSchooltoStreet()
        {
            Singletone<LevelManager>.instance.LoadLvl(3, 1);
        }

        public void LoadSchooltoRoof()
        {
            Singletone<LevelManager>.instance.LoadLvl(3, 2);
        }

        public void LoadRooftoSchool()
        {
            Singletone<LevelManager>.instance.LoadLvl(4, 1);
        }

        public void SaveCharacter()
        {
            Singletone<SaveLoadManager>.instance.SaveCharacter();
        }

        public void LoadCharacter()
        {
            Singletone<SaveLoadManager>.instance.LoadCharacter();
        }

        public void ResetAll()
        {
            Singletone<SaveLoadManager>.instance.ResetAll();
        }
    }
}
