/*
 * Stores the player's appearance, coins and top score in PlayerPrefs and restores them into
 * PlayerManager and InventoryManager. Startup restores the saved data as part of the Managers
 * start sequence, and LevelManager saves before every scene change.
 */
using UnityEngine;

public class SaveLoadManager : Singletone<SaveLoadManager>, IGameManager
{
    public ManagerStatus status { get; private set; }

    public void Startup()
    {
        Debug.Log("Player manager starting...");

        LoadCharacter();

        status = ManagerStatus.Started;
    }

    public void SaveCharacter()
    {
        PlayerPrefs.SetInt("HairColor", PlayerManager.instance.HairColor);
        PlayerPrefs.SetInt("Eyes", PlayerManager.instance.Eyes);
        PlayerPrefs.SetInt("Hair", PlayerManager.instance.Hair);
        PlayerPrefs.SetInt("UpBody", PlayerManager.instance.UpBody);
        PlayerPrefs.SetInt("Accessory", PlayerManager.instance.Accessory);
        PlayerPrefs.SetInt("BotBody", PlayerManager.instance.BotBody);
        PlayerPrefs.SetInt("Skirts", PlayerManager.instance.Skirts);
        PlayerPrefs.SetInt("Socks", PlayerManager.instance.Socks);
        PlayerPrefs.SetInt("Shoes", PlayerManager.instance.Shoes);
        // Coins is stored under the key Money, so LoadCharacter must read that key back into
        // Coins.
        PlayerPrefs.SetInt("Money", InventoryManager.instance.Coins);
        PlayerPrefs.SetInt("TopScore", PlayerManager.instance.TopScore);
    }

    public void LoadCharacter()
    {
        // HairColor acts as the marker that a save exists. If any other key is missing, GetInt
        // returns 0 for it instead of keeping the default.
        if (PlayerPrefs.HasKey("HairColor"))
        {
            PlayerManager.instance.HairColor = PlayerPrefs.GetInt("HairColor");
            PlayerManager.instance.Eyes = PlayerPrefs.GetInt("Eyes");
            PlayerManager.instance.Hair = PlayerPrefs.GetInt("Hair");
            PlayerManager.instance.UpBody = PlayerPrefs.GetInt("UpBody");
            PlayerManager.instance.Accessory = PlayerPrefs.GetInt("Accessory");
            PlayerManager.instance.BotBody = PlayerPrefs.GetInt("BotBody");
            PlayerManager.instance.Skirts = PlayerPrefs.GetInt("Skirts");
            PlayerManager.instance.Socks = PlayerPrefs.GetInt("Socks");
            PlayerManager.instance.Shoes = PlayerPrefs.GetInt("Shoes");
            InventoryManager.instance.Coins = PlayerPrefs.GetInt("Money");
            PlayerManager.instance.TopScore = PlayerPrefs.GetInt("TopScore");
        }
    }

    public void ResetAll()
    {
        // This erases every PlayerPrefs key, including LastSession from TimeManager, but leaves
        // the current in-memory values unchanged until something overwrites them.
        PlayerPrefs.DeleteAll();
    }
}
