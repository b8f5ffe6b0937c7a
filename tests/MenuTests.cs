/*
 * Checks the menus and the services behind them by calling the game's methods directly, then
 * stepping frames and asserting on Engine.scene, Engine.quit, PlayerPrefs, singleton state and the
 * text the services write to Play.log. Each test begins with Play.Launch or Play.NewGame.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using VR;
using Xunit;

// Starting the game and loading levels, the loading screen, ads, purchases, Play Games, exit.
public class MenuTests
{
    [Fact]
    public void StartGameSavesShowsTheLoadingScreenThenTheRoom()
    {
        Play.Launch();
        Object.FindObjectOfType<StartMenu>().StartGame();
        Assert.True(PlayerPrefs.HasKey("Money"));
        Engine.Frame();
        Assert.Equal(1, Engine.scene);
        Assert.Contains("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", Play.log.ToString());

        // For 170 frames the scene stays 1 with loadscene set; scene 2 then arrives within 20 more
        // frames, clears loadscene and stays for the next 200.
        Singletone<LevelManager>.instance.LoadLvl(3, 1);
        Engine.RunFrames(170);
        Assert.Equal(1, Engine.scene);
        Assert.True(Singletone<GameSettings>.instance.loadscene);
        Assert.True(Engine.RunUntil(() => Engine.scene == 2, 20));
        Assert.Equal(0, Singletone<LevelManager>.instance.currSceneexit);
        Assert.False(Singletone<GameSettings>.instance.loadscene);
        Engine.RunFrames(200);
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void LoadingScreenShowsOneTurningFood()
    {
        Play.Launch();
        var place = new Vector3(1, 2, 3);
        // Scene 1 now builds only a loading screen at place, given three food prefabs.
        Engine.scenes[1] = () =>
        {
            GameObject[] foods = { Play.Prefab("apple"), Play.Prefab("pear"), Play.Prefab("cake") };
            var screen = new GameObject("LoadingRandom");
            screen.transform.position = place;
            screen.AddComponent<LoadingRandom>().Set("foods", foods);
        };
        Singletone<LevelManager>.instance.LoadLvl(2, 0);
        Engine.Frame();

        GameObject food = Object.FindObjectOfType<easyrotation>().gameObject;
        Assert.Contains(food.name, new[] { "apple(Clone)", "pear(Clone)", "cake(Clone)" });
        // The chosen food is placed at the screen's position, within three decimals.
        Assert.Equal(0f, Vector3.Distance(place, food.transform.position), 3);
        Engine.RunFrames(2);
        // Two frames turn it to 2 degrees, one degree a frame.
        Assert.Equal(2f, food.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void RewardedVideoGivesASavedCoinAndLoadsAgain()
    {
        Play.NewGame();
        Play.Boot();
        ads banner = GameObject.Find("banner").GetComponent<ads>();
        Assert.False(banner.videoadsloaded);
        Engine.Frame();
        Assert.True(banner.videoadsloaded);

        banner.ShowRewardVideo();
        // The first reward adds one coin to the 10 the game starts with and saves it at once.
        Assert.Equal(11, Singletone<InventoryManager>.instance.Coins);
        Assert.Equal(11, PlayerPrefs.GetInt("Money"));
        Engine.Frame();
        banner.ShowRewardVideo();
        Assert.Equal(12, PlayerPrefs.GetInt("Money"));
        Engine.Frame();
        banner.ShowRewardVideo();
        // Counts occurrences by splitting: four requests, one for the first load and one after
        // each of the three shows.
        Assert.Equal(4, Play.log.ToString().Split("Rewarded video YOUR_REWARDED_AD_UNIT_ID requested").Length - 1);
    }

    [Fact]
    public void PurchasesPayOnlyWhenTheStorePays()
    {
        Play.Launch();
        PurchaseManager shop = Object.FindObjectOfType<PurchaseManager>();
        shop.BuyConsumable(0);
        shop.BuyNonConsumable(0);
        // With storePays false both purchases fail, so coins stay at 10 and donator stays off.
        Assert.Equal(10, Singletone<InventoryManager>.instance.Coins);
        Assert.False(Singletone<GameSettings>.instance.donator);
        Assert.Contains("Purchase of coins30 failed", Play.log.ToString());

        UnityPurchasing.storePays = true;
        shop.BuyConsumable(0);
        // A paid consumable adds 30 coins, 10 to 40, and saves them; the non-consumable only sets
        // donator.
        Assert.Equal(40, Singletone<InventoryManager>.instance.Coins);
        Assert.Equal(40, PlayerPrefs.GetInt("Money"));
        Assert.False(Singletone<GameSettings>.instance.donator);
        shop.BuyNonConsumable(0);
        Assert.True(Singletone<GameSettings>.instance.donator);
        Assert.Equal(40, Singletone<InventoryManager>.instance.Coins);
    }

    [Fact]
    public void PlayGamesSignsInShowsTheBoardAndSignsOut()
    {
        Play.Launch();
        GPGSManager games = Singletone<GPGSManager>.instance;
        games.onClickConnect();
        Assert.True(games.auth);
        Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
        games.ShowLeaderBoard();
        Assert.Contains("Leaderboards:", Play.log.ToString());
        games.SignOut();
        Assert.False(games.auth);
    }

    [Fact]
    public void ExitButtonsQuit()
    {
        Play.Launch();
        Object.FindObjectOfType<StartMenu>().ExitGame();
        Assert.True(Engine.quit);

        Play.Launch();
        new GameObject("HUD").AddComponent<PlayerUI>().ExitGame();
        Assert.True(Engine.quit);
        // After quitting, RunUntil with a condition that is never true returns false.
        Assert.False(Engine.RunUntil(() => false));
    }
}
