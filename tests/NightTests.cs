/*
 * Tests the street level's night mode. Street builds the scene each test travels to: a tagged
 * player, the chaser with its target waypoint and a sight child at z -20, six spawn points at x
 * 100 to 105, three fruit prefabs and the pacmangame object that holds them. Play.Travel loads
 * level 3 with that builder, after GameSettings.pacman is set for night or left off for day.
 * Checks follow frames from Engine or SendMessage calls that fake triggers. The last test builds
 * its moving props on their own without Street.
 */
using System.Linq;
using Pacman;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

// Night mode, fruit, the chaser and the moving props.
public class NightTests
{
    /// <summary>The street as it holds the game: the player, the chaser, night-disabled lights, fruit spawn points and prefabs.</summary>
    static void Street()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.localScale = new Vector3(1, 2, 1);
        player.AddComponent<Collider>();

        var chaser = new GameObject("pacman");
        chaser.AddComponent<AICharacterControl>().target = new GameObject("waypoint").transform;
        var sight = new GameObject("sight");
        sight.transform.parent = chaser.transform;
        sight.AddComponent<EndGame>();
        chaser.transform.position = new Vector3(0, 0, -20);

        GameObject[] spawns = Enumerable.Range(0, 6).Select(i => new GameObject("fruitmesh" + i)).ToArray();
        // Spawn point i sits at x 100 + i, so fruit positions reveal which points were used.
        for (int i = 0; i < 6; i++) spawns[i].transform.position = new Vector3(100 + i, 0, 0);
        GameObject[] prefabs = Enumerable.Range(0, 3).Select(i => Play.Prefab("fruit" + i)).ToArray();
        foreach (GameObject prefab in prefabs) prefab.AddComponent<fruit>().gameObject.AddComponent<Collider>();

        var game = new GameObject("pacmangame");
        game.AddComponent<AudioSource>();
        // The streetlight and the people are the objects night mode switches off.
        game.AddComponent<pacmangame>().Set("pacman", chaser).Set("fruitmeshes", spawns).Set("fruitprefabs", prefabs)
            .nightDisable = new[] { new GameObject("streetlight"), new GameObject("people") };
    }

    [Fact]
    public void NightModeDropsFruitUnderTheNightSky()
    {
        Play.Launch();
        Singletone<GameSettings>.instance.pacman = true;
        Play.Travel(3, 0, Street);
        pacmangame game = Object.FindObjectOfType<pacmangame>();
        Assert.Equal("citynight", Play.LastSound(game));
        Assert.True(GameObject.Find("pacman") && !GameObject.Find("streetlight") && !GameObject.Find("people"));
        Assert.Same(Singletone<GameSettings>.instance.skybox[0], RenderSettings.skybox);
        // Night mode starts with a single fruit.
        Assert.Single(game.FruitCount);

        Engine.RunFrames(60);
        Assert.Equal(2, game.FruitCount.Count);
        // One fruit a minute of frames (60 frames) would give 32 after 1860 frames; the test
        // expects the count to stop at 25.
        Engine.RunFrames(60 * 30);
        Assert.Equal(25, game.FruitCount.Count);
        Assert.All(game.FruitCount, f => Assert.Contains(f.name, new[] { "fruit1(Clone)", "fruit2(Clone)" }));
        // Only fruit1 and fruit2 appear, and only at x 101 to 105, so the first prefab and the
        // spawn point at x 100 are never used.
        Assert.All(game.FruitCount, f => Assert.InRange(f.transform.position.x, 101, 105));
    }

    [Fact]
    public void DayModeShowsTheStreetWithoutTheChaser()
    {
        Play.Launch();
        Play.Travel(3, 0, Street);
        pacmangame game = Object.FindObjectOfType<pacmangame>();
        Assert.Equal("cityday", Play.LastSound(game));
        Assert.True(!GameObject.Find("pacman") && GameObject.Find("streetlight") && GameObject.Find("people"));
        Assert.Same(Singletone<GameSettings>.instance.skybox[3], RenderSettings.skybox);
        Engine.RunFrames(120);
        Assert.Empty(game.FruitCount);
    }

    [Fact]
    public void PlayerPicksUpFruit()
    {
        Play.Launch();
        Singletone<GameSettings>.instance.pacman = true;
        Play.Travel(3, 0, Street);
        pacmangame game = Object.FindObjectOfType<pacmangame>();
        GameObject picked = game.FruitCount[0];
        float turned = picked.transform.eulerAngles.y;
        Engine.Frame();
        // A fruit turns one degree each frame.
        Assert.Equal(turned + 1, picked.transform.eulerAngles.y, 2);

        picked.SendMessage("OnTriggerEnter", new GameObject("ball").AddComponent<Collider>());
        Assert.Equal(0, Singletone<PlayerManager>.instance.Score);
        picked.SendMessage("OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
        Assert.Equal(1, Singletone<PlayerManager>.instance.Score);
        Assert.Equal("pickup", Play.LastSound(Singletone<AudioEventsManags>.instance));
        Assert.DoesNotContain(picked, game.FruitCount);
        Engine.Frame();
        // Destroy takes effect at the end of the frame, so the fruit compares equal to null only
        // after the next Frame.
        Assert.True(picked == null);
    }

    [Fact]
    public void ChaserTargetsThePlayerInSightAndCatchesHimClose()
    {
        Play.Launch();
        Singletone<GameSettings>.instance.pacman = true;
        Play.Travel(3, 0, Street);
        GameObject sight = GameObject.Find("sight");
        AICharacterControl ai = sight.GetComponentInParent<AICharacterControl>();
        Collider player = GameObject.Find("Player").GetComponent<Collider>();

        // At z -23 the player is 3 behind the chaser at z -20, and the target stays the waypoint.
        player.transform.position = new Vector3(0, 0, -23);
        sight.SendMessage("OnTriggerStay", player);
        Assert.Equal("waypoint", ai.target.name);
        player.transform.position = new Vector3(0, 0, -17);
        var wall = new GameObject("wall");
        // The wall at z -18.5 stands between the chaser and the player at z -17, blocking sight
        // until it is switched off.
        wall.transform.position = new Vector3(0, 0, -18.5f);
        wall.transform.localScale = new Vector3(2, 2, 0.2f);
        wall.AddComponent<Collider>();
        sight.SendMessage("OnTriggerStay", player);
        Assert.Equal("waypoint", ai.target.name);
        wall.SetActive(false);
        sight.SendMessage("OnTriggerStay", player);
        Assert.Same(player.transform, ai.target);
        // Being seen changes the target but not the scene.
        Assert.Equal(3, Engine.scene);
        sight.SendMessage("OnTriggerExit", player);
        Assert.Equal("waypoint", ai.target.name);

        // At z -19.2, only 0.8 from the chaser, the player is caught: the lose sound plays and
        // scene 2 follows within 400 frames.
        player.transform.position = new Vector3(0, 0, -19.2f);
        sight.SendMessage("OnTriggerStay", player);
        Assert.Equal("losesound", Play.LastSound(Singletone<AudioEventsManags>.instance));
        Assert.True(Engine.RunUntil(() => Engine.scene == 2, 400));
        Assert.Equal(0, Singletone<LevelManager>.instance.currSceneexit);
    }

    [Fact]
    public void PropsMoveWithinTheirBounds()
    {
        Play.NewGame();
        fruitmesh mesh = new GameObject("fruitmesh").AddComponent<fruitmesh>();
        (mesh.x1, mesh.x2, mesh.z1, mesh.z2, mesh.translateAxisX, mesh.backandforth) = (1, 0, 10, -10, true, true);
        RandomPosition wanderer = new GameObject("wanderer").AddComponent<RandomPosition>();
        (wanderer.RandomX1, wanderer.RandomX2, wanderer.RandomZ1, wanderer.RandomZ2) = (2, 5, -3, -1);

        Engine.RunFrames(5);
        // The asserted positions fit a step of 0.25 a frame: five steps reach 1.25, past x1 at 1,
        // and the prop stands for a frame.
        Assert.Equal(1.25f, mesh.transform.position.x, 3);
        Engine.Frame();
        Assert.Equal(1.25f, mesh.transform.position.x, 3);
        Engine.RunFrames(6);
        // Six steps back reach -0.25, past x2 at 0, then after one frame standing it steps once to
        // 0.
        Assert.Equal(-0.25f, mesh.transform.position.x, 3);
        Engine.RunFrames(2);
        Assert.Equal(0f, mesh.transform.position.x, 3);

        Vector3 place = wanderer.transform.position;
        Assert.InRange(place.x, 2, 5);
        Assert.InRange(place.z, -3, -1);
        Assert.Equal(0, place.y);
        // The wanderer stays where it was placed for 14 seconds of frames (840) and has moved
        // within the next 60.
        Engine.RunFrames(60 * 14);
        Assert.Equal(place.x, wanderer.transform.position.x);
        Engine.RunFrames(60);
        Assert.NotEqual(place.x, wanderer.transform.position.x);
    }
}
