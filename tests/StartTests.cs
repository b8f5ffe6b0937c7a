/*
 * Tests of start-up from build scene 0. They check that Managers lists eight managers in a set
 * order, starts them over several frames and loads saved PlayerPrefs. They also check that a
 * second Managers is removed and how the start menu switches its panels once loading ends or when
 * there is no gyroscope.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using VR;
using Xunit;

// Start-up of the managers and the start menu.
public class StartTests
{
    [Fact]
    public void ManagersStartInOrderAndLoadTheSavedCharacter()
    {
        Play.NewGame();
        // These keys are saved after NewGame and before Boot, so the managers read them while
        // starting.
        PlayerPrefs.SetInt("HairColor", 2);
        PlayerPrefs.SetInt("Money", 77);
        PlayerPrefs.SetInt("TopScore", 5);
        Play.Boot();

        Managers managers = Singletone<Managers>.instance;
        Assert.Equal(new[] { typeof(PlayerManager), typeof(TimeManager), typeof(LevelManager), typeof(SaveLoadManager),
            typeof(InventoryManager), typeof(GameSettings), typeof(GPGSManager), typeof(AudioEventsManags) },
            managers._startSequence.Select(m => m.GetType()));
        // Every manager is a component on the Managers object itself.
        Assert.All(managers._startSequence, m => Assert.Same(managers.gameObject, ((Component)m).gameObject));
        // Loading is not finished right after Boot; it takes frames, and RunUntil allows up to 10.
        Assert.False(managers.loaded);
        Assert.True(Engine.RunUntil(() => managers.loaded, 10));
        Assert.All(managers._startSequence, m => Assert.Equal(ManagerStatus.Started, m.status));
        Assert.Contains("Progress: 8/8", Play.log.ToString());

        Assert.Equal(2, Singletone<PlayerManager>.instance.HairColor);
        // Coins are loaded from the Money key.
        Assert.Equal(77, Singletone<InventoryManager>.instance.Coins);
        Assert.Equal(5, Singletone<PlayerManager>.instance.TopScore);
        Assert.True(PlayerPrefs.HasKey("LastSession"));
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(4, Singletone<GameSettings>.instance.skybox.Length);
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        Assert.False(Singletone<GPGSManager>.instance.auth);
        Singletone<AudioEventsManags>.instance.step();
        Assert.Equal("onestep", Play.LastSound(managers));

        // A second Managers is destroyed on its first frame. Unity's overloaded == then reports it
        // as null, and the original instance is kept.
        Managers second = new GameObject("Managers").AddComponent<Managers>();
        Engine.Frame();
        Assert.True(second == null);
        Assert.Same(managers, Singletone<Managers>.instance);
    }

    [Fact]
    public void MenuWaitsForLoadingThenShowsTheWorkPanel()
    {
        Play.NewGame();
        Play.Boot();
        StartMenu menu = Object.FindObjectOfType<StartMenu>();
        Engine.Frame();
        Assert.True(menu.Loading.activeSelf);
        // While the managers are loading, the coin text has not been set yet.
        Assert.Null(menu.coins.text);

        Assert.True(Engine.RunUntil(() => !menu.Loading.activeSelf, 10));
        Assert.True(menu.Exit.activeSelf && menu.work.activeSelf && menu.disconnected.activeSelf && menu.videobutton.activeSelf);
        Assert.False(menu.notwork.activeSelf || menu.connected.activeSelf || menu.waitbutton.activeSelf);
        // With no Money saved since NewGame, the menu shows the starting 10 coins.
        Assert.Equal("10", menu.coins.text);

        // Connecting and then marking the video ad as not loaded switches both pairs of panels on
        // the next frame.
        Singletone<GPGSManager>.instance.onClickConnect();
        menu.banner.videoadsloaded = false;
        Engine.Frame();
        Assert.True(menu.connected.activeSelf && menu.waitbutton.activeSelf);
        Assert.False(menu.disconnected.activeSelf || menu.videobutton.activeSelf);
    }

    [Fact]
    public void WithoutAGyroscopeOnlyTheNotSupportedPanelShows()
    {
        // Without a gyroscope, even the Loading panel is hidden after launch.
        Play.Launch(gyroscope: false);
        StartMenu menu = Object.FindObjectOfType<StartMenu>();
        Engine.Frame();
        Assert.True(menu.notwork.activeSelf && menu.Exit.activeSelf);
        Assert.False(menu.work.activeSelf || menu.connected.activeSelf || menu.disconnected.activeSelf || menu.Loading.activeSelf);
    }
}
