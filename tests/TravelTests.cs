/*
 * Tests of moving between levels and of saving. Level builds a HUD, a tagged player with a
 * collider and three spawn points at x = 10 × scene + index. Because of this, Arrives can tell
 * from the player's x both which scene loaded and which spawn was used. The tests register Level
 * for scenes 2 to 4 and travel through the HUD buttons, a teleport trigger, the street-pass booth
 * and the debug menu.
 */
using UnityEngine;
using UnityEngine.UI;
using VR;
using Xunit;

// Travel, saving, the HUD, the street pass and the debug menu.
public class TravelTests
{
    /// <summary>A level as scenes 2 to 4 hold it: the HUD, the player and three spawn points.</summary>
    static void Level()
    {
        new GameObject("HUD").AddComponent<PlayerUI>();
        new GameObject("Player") { tag = "Player" }.AddComponent<Collider>();
        spawnmanager spawner = new GameObject("spawnmanager").AddComponent<spawnmanager>();
        spawner.spawns = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            spawner.spawns[i] = new GameObject("spawn" + i);
            // Engine.scene is the scene being built, so in scene 3 spawn 2 sits at x = 32.
            spawner.spawns[i].transform.position = new Vector3(10 * Engine.scene + i, 0, 0);
        }
    }

    static void Arrives(int scene, int exit)
    {
        // Waits up to 400 frames for the scene to change and for GameSettings to clear loadscene.
        Assert.True(Engine.RunUntil(() => Engine.scene == scene && !Singletone<GameSettings>.instance.loadscene, 400));
        Assert.Equal(exit, Singletone<LevelManager>.instance.currSceneexit);
        // Checked to 3 decimal places; for example, arriving in scene 4 at exit 1 puts the player
        // at x = 41.
        Assert.Equal(10 * scene + exit, GameObject.FindGameObjectWithTag("Player").transform.position.x, 3);
    }

    [Fact]
    public void EachButtonAndTeleportLoadsItsSceneAndSpawn()
    {
        Play.Launch();
        for (int scene = 2; scene <= 4; scene++) Engine.scenes[scene] = Level;
        var buttons = new (string, int, int)[] { ("LoadRoom", 2, 0), ("LoadStreet", 3, 0), ("LoadStreettoSchool", 4, 0),
            ("LoadSchooltoStreet", 3, 1), ("LoadSchooltoRoof", 3, 2), ("LoadRooftoSchool", 4, 1) };
        foreach (var (button, scene, exit) in buttons)
        {
            // Each button is pressed from scene 2 at spawn 0, so no case depends on where the one
            // before it ended.
            Singletone<LevelManager>.instance.LoadLvl(2, 0);
            Arrives(2, 0);
            typeof(PlayerUI).GetMethod(button).Invoke(Object.FindObjectOfType<PlayerUI>(), null);
            Arrives(scene, exit);
        }

        lvlteleport teleport = new GameObject("teleport").AddComponent<lvlteleport>();
        teleport.sceneNum = 3;
        teleport.spawnNum = 2;
        PlayerPrefs.DeleteAll();
        // A collider without the Player tag neither saves Money nor starts a load.
        teleport.gameObject.SendMessage("OnTriggerEnter", new GameObject("ball").AddComponent<Collider>());
        Assert.False(PlayerPrefs.HasKey("Money"));
        Assert.False(Singletone<GameSettings>.instance.loadscene);
        teleport.gameObject.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>());
        Arrives(3, 2);
    }

    [Fact]
    public void SaveLoadAndResetTheCharacter()
    {
        Play.Launch();
        PlayerUI ui = new GameObject("HUD").AddComponent<PlayerUI>();
        PlayerManager player = Singletone<PlayerManager>.instance;
        player.Eyes = 4;
        player.Shoes = 3;
        player.TopScore = 12;
        Singletone<InventoryManager>.instance.Coins = 33;
        // SaveCharacter writes coins under Money, next to TopScore.
        ui.SaveCharacter();
        Assert.Equal(33, PlayerPrefs.GetInt("Money"));
        Assert.Equal(12, PlayerPrefs.GetInt("TopScore"));

        player.Eyes = player.Shoes = player.TopScore = 0;
        Singletone<InventoryManager>.instance.Coins = 0;
        // LoadCharacter restores every value that was zeroed above.
        ui.LoadCharacter();
        Assert.Equal((4, 3, 12, 33), (player.Eyes, player.Shoes, player.TopScore, Singletone<InventoryManager>.instance.Coins));

        ui.ResetAll();
        // ResetAll also removes LastSession, along with the character keys and Money.
        Assert.False(PlayerPrefs.HasKey("HairColor") || PlayerPrefs.HasKey("Money") || PlayerPrefs.HasKey("LastSession"));
    }

    [Fact]
    public void HudShowsScoreAndCoins()
    {
        Play.Launch();
        PlayerUI ui = new GameObject("HUD").AddComponent<PlayerUI>();
        ui.Score = new GameObject("Score").AddComponent<Text>();
        ui.Coins = new GameObject("Coins").AddComponent<Text>();
        Singletone<PlayerManager>.instance.Score = 7;
        ui.EventUpdate();
        // The HUD coin text shows the starting 10 coins.
        Assert.Equal(("7", "10"), (ui.Score.text, ui.Coins.text));
    }

    [Fact]
    public void StreetPassNeedsTheKeyOrTenCoins()
    {
        Play.Launch();
        for (int scene = 2; scene <= 4; scene++) Engine.scenes[scene] = Level;
        GameObject prompt = new GameObject("buykeymenu");
        Text text = prompt.AddComponent<Text>();
        ticketbuy booth = new GameObject("ticketbuy").AddComponent<ticketbuy>().Set("buykeymenu", prompt).Set("buykeymenutext", text);
        booth.scene = 4;
        booth.spawn = 1;
        prompt.SetActive(false);

        // Without the key, StreetPass only opens the prompt with the price.
        booth.StreetPass();
        Assert.True(prompt.activeSelf);
        Assert.Equal("Buy street-pass for 10 coins.", text.text);
        // With 9 coins, one short of the price, nothing is taken and the prompt stays open with a
        // message added.
        Singletone<InventoryManager>.instance.Coins = 9;
        booth.BuyKey();
        Assert.Contains("You don't have enough coins.", text.text);
        Assert.Equal(9, Singletone<InventoryManager>.instance.Coins);
        Assert.True(prompt.activeSelf);

        // 25 − 10 = 15 is saved as Money, the prompt closes, and the player travels to the booth's
        // scene 4, spawn 1.
        Singletone<InventoryManager>.instance.Coins = 25;
        booth.BuyKey();
        Assert.False(prompt.activeSelf);
        Assert.Equal(15, PlayerPrefs.GetInt("Money"));
        Arrives(4, 1);

        // With the key, a new booth with no fields set sends the player to scene 3, spawn 0
        // without using the prompt.
        Singletone<InventoryManager>.instance.key = true;
        new GameObject("ticketbuy").AddComponent<ticketbuy>().StreetPass();
        Arrives(3, 0);
    }

    [Fact]
    public void DebugMenuGivesMoneyAndTeleports()
    {
        Play.Launch();
        for (int scene = 2; scene <= 4; scene++) Engine.scenes[scene] = Level;
        DebugMenu debug = new GameObject("DebugMenu").AddComponent<DebugMenu>();
        debug.GiveMoney();
        // GiveMoney adds 100 to the starting 10 coins.
        Assert.Equal(110, Singletone<InventoryManager>.instance.Coins);
        // Levels.shool takes the player to scene 4, spawn 0.
        debug.level = DebugMenu.Levels.shool;
        debug.LvlTeleport();
        Arrives(4, 0);
    }
}
