/*
 * Guards a street-pass gate. StreetPass loads scene 3 at spawn 0 when the inventory key flag is
 * set, and otherwise opens a purchase menu. BuyKey charges 10 coins, saves, and loads the scene
 * and spawn set in the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace VR {
public class ticketbuy : MonoBehaviour
{
    [SerializeField] private GameObject buykeymenu;
    [SerializeField] private Text buykeymenutext;
    public int scene;
    public int spawn;

    public void StreetPass() {
        if(Singletone<InventoryManager>.instance.key) 
        Singletone<LevelManager>.instance.LoadLvl(3,0);
        else 
        {
        buykeymenu.gameObject.SetActive(true);
        buykeymenutext.text = "Buy street-pass for 10 coins.";
        }
        
        

    }
    public void BuyKey() {
        // Exactly 10 coins is enough; with 9, nothing is spent and only the message changes.
        if(Singletone<InventoryManager>.instance.Coins >= 10)
         {
            Singletone<InventoryManager>.instance.Coins -=10;
            buykeymenu.gameObject.SetActive(false);
            // The save comes before the load, so the reduced coin total is stored before the scene
            // changes.
            Singletone<SaveLoadManager>.instance.SaveCharacter();
            Singletone<LevelManager>.instance.LoadLvl(scene,spawn);
            
         }
         else
         {
                buykeymenutext.text = "You don't have enough coins. \n Earn it at start menu.";
                
         }
                

       
    }
}
}
