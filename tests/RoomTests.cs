/*
 * Tests of the room scene. Character builds a Cloth whose GameObject fields each point to a child
 * named after the field, and the first test loads it as scene 2 through Play.Travel. It then
 * checks the look Cloth applies and how every previous and next button pair wraps around. The
 * other tests run ChangeEyeTexture on a bare object frame by frame, check RoomMenu's top score,
 * sound and pacman buttons, and call each sound method on both AudioEventsManags and audioevents.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using VR;
using Xunit;

// Dressing the character, eye cycling, the room menu and the sounds.
public class RoomTests
{
    /// <summary>
    /// Child names that the first test passes to GameObject.Find; the names that resolve, in this
    /// order, are taken as the parts the character is wearing.
    /// </summary>
    static readonly string[] groups = { "Long", "Short", "Tail", "bobTail", "Sailor", "GymClothes", "Sweater", "Glasses", "FoxsEar",
        "Ribbon", "Beret", "Collar", "MarkofBat", "lingerieB", "lingerieP", "MiniSkirt", "Skirt", "Skirt_CS", "SocksBrown",
        "SocksDarkBlue", "SockslongStriped", "GarterBelt", "ShoesBlack", "ShoesLeather_Brown", "ShoesBoots" };

    /// <summary>The character as the room holds it, every part wired as the Inspector wires it.</summary>
    static void Character()
    {
        // The body stays inactive while it is wired and is only activated at the end, so Cloth
        // first runs once every field is set.
        var body = new GameObject("Character");
        body.SetActive(false);
        Cloth cloth = body.AddComponent<Cloth>();
        // Each public GameObject field gets a child with the field's own name, which is why the
        // names in groups can be looked up by GameObject.Find.
        foreach (FieldInfo field in typeof(Cloth).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            var part = new GameObject(field.Name);
            part.transform.parent = body.transform;
            field.SetValue(cloth, part);
        }
        // Face gets two materials because the test reads the eye texture from material slot 1.
        cloth.Face.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
        cloth.HairMat = new Material(Shader.Find("Standard"));
        body.SetActive(true);
    }

    [Fact]
    public void ClothAppliesTheWrappedLookAndEachButtonWraps()
    {
        Play.Launch();
        // Exit 0 of scene 2, with Character as the scene's builder.
        Play.Travel(2, 0, Character);
        Cloth cloth = Object.FindObjectOfType<Cloth>();
        Assert.Equal((1, 1), (cloth.HairColor, cloth.Eyes));
        Assert.Equal("hair1", cloth.HairMat.mainTexture.name);
        Assert.Equal("eyes1", cloth.FaceRenderer.materials[1].mainTexture.name);
        // Only these six parts are active with the starting values; everything else in groups
        // stays hidden.
        Assert.Equal(new[] { "Long", "Sailor", "lingerieB", "Skirt", "SocksDarkBlue", "ShoesLeather_Brown" },
            groups.Where(g => GameObject.Find(g) != null));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Eyes"), Singletone<PlayerManager>.instance.Eyes));

        // Each entry holds the previous method, the next method, the Cloth field and PlayerPrefs
        // key, and that slot's highest value. For example, Accessory at 1 goes to 7 on pAccessory
        // and returns to 1 on nAccessory.
        var buttons = new (string, string, string, int)[] { ("PHairColor", "NHairColor", "HairColor", 3), ("pEyes", "nEyes", "Eyes", 3),
            ("pHair", "nHair", "Hair", 4), ("pUpBody", "nUpBody", "UpBody", 3), ("pAccessory", "nAccessory", "Accessory", 7),
            ("pBBody", "nBBody", "BotBody", 2), ("pSkirt", "nSkirt", "Skirts", 4), ("pSocks", "nSocks", "Socks", 7), ("pShoes", "nShoes", "Shoes", 4) };
        foreach (var (previous, next, slot, last) in buttons)
        {
            // The slot is forced to 1 first, so previous must wrap to the highest value rather
            // than step down.
            typeof(Cloth).GetField(slot).SetValue(cloth, 1);
            typeof(Cloth).GetMethod(previous).Invoke(cloth, null);
            Assert.Equal(last, PlayerPrefs.GetInt(slot));
            typeof(Cloth).GetMethod(next).Invoke(cloth, null);
            Assert.Equal(1, PlayerPrefs.GetInt(slot));
        }
        // The loop has returned HairColor to 1, so one step forward gives 2, which shows in both
        // the texture name and PlayerManager.
        cloth.NHairColor();
        Assert.Equal("hair2", cloth.HairMat.mainTexture.name);
        Assert.Equal(2, Singletone<PlayerManager>.instance.HairColor);
    }

    [Fact]
    public void SpaceReleasePutsTheNextEyeMaterialInSlotOne()
    {
        // Only NewGame is called, with no Boot, because ChangeEyeTexture is tested here without
        // any managers.
        Play.NewGame();
        Material Made(string name) => new Material(Shader.Find("Standard")) { name = name };
        var head = new GameObject("Face");
        SkinnedMeshRenderer renderer = head.AddComponent<SkinnedMeshRenderer>();
        renderer.materials = new[] { Made("a"), Made("b"), Made("c") };
        ChangeEyeTexture eyes = head.AddComponent<ChangeEyeTexture>();
        eyes._material = new[] { Made("eye0"), Made("eye1"), Made("eye2") };
        eyes.size = 3;
        eyes.face = Made("face");
        eyes.hohozome = Made("hohozome");
        // A frame with no key release leaves the renderer's materials as they were set.
        Engine.Frame();
        Assert.Equal("b", renderer.materials[1].name);

        // Each Space release moves one step through the three eye materials modulo size, so the
        // third release wraps back to eye0. Slots 0 and 2 are set to face and hohozome each time.
        foreach (string expected in new[] { "eye1", "eye2", "eye0" })
        {
            Input.keysUp.Add(KeyCode.Space);
            Engine.Frame();
            Assert.Equal(new[] { "face", expected, "hohozome" }, renderer.materials.Select(m => m.name));
        }
        // No key is added before this frame, so the earlier release does not count again.
        Engine.Frame();
        Assert.Equal("eye0", renderer.materials[1].name);
    }

    static RoomMenu Menu(out GameObject on, out GameObject off)
    {
        on = new GameObject("pacmanON");
        off = new GameObject("pacmanOFF");
        // Play.Set is used because these are private serialized fields of RoomMenu.
        return new GameObject("RoomMenu").AddComponent<RoomMenu>().Set("TopScoreBoard", new GameObject("board").AddComponent<Text>())
            .Set("pacmanbuttonON", on).Set("pacmanbuttonOFF", off);
    }

    [Fact]
    public void RoomMenuKeepsTheTopScoreAndSwitchesPacman()
    {
        Play.Launch();
        PlayerManager player = Singletone<PlayerManager>.instance;
        // Score 9 is above TopScore 4, so the menu's first frame makes 9 the top score.
        player.TopScore = 4;
        player.Score = 9;
        RoomMenu menu = Menu(out GameObject on, out GameObject off);
        Engine.Frame();
        // Score goes back to 0, the board shows 9, the value is saved, and success plays on the
        // player's AudioSource.
        Assert.Equal((9, 0), (player.TopScore, player.Score));
        Assert.Equal("9", GameObject.Find("board").GetComponent<Text>().text);
        Assert.Equal(9, PlayerPrefs.GetInt("TopScore"));
        Assert.Equal("success", Play.LastSound(player));
        Singletone<GPGSManager>.instance.ShowLeaderBoard();
        Assert.Contains("LEADERBOARD_ID 9", Play.log.ToString());
        // With pacman not set, the ON button is shown and OFF is hidden.
        Assert.True(on.activeSelf && !off.activeSelf);

        // Score 3 is below the top score of 9, so checkscore keeps 9, clears Score and plays no
        // second sound. It still writes TopScore, even after DeleteAll.
        player.Score = 3;
        PlayerPrefs.DeleteAll();
        menu.checkscore();
        Assert.Equal((9, 0), (player.TopScore, player.Score));
        Assert.Single(player.GetComponent<AudioSource>().played);
        Assert.True(PlayerPrefs.HasKey("TopScore"));

        menu.pacmanON();
        Assert.True(Singletone<GameSettings>.instance.pacman);
        // A second menu, made after pacmanON, shows the OFF button on its first frame. pacmanOFF
        // is then called on the first menu.
        Menu(out on, out off);
        Engine.Frame();
        Assert.True(off.activeSelf && !on.activeSelf);
        menu.pacmanOFF();
        Assert.False(Singletone<GameSettings>.instance.pacman);
    }

    [Fact]
    public void EachSoundCallPlaysItsClip()
    {
        Play.Launch();
        audioevents events = new GameObject("Player").AddComponent<audioevents>();
        Engine.Frame();
        AudioEventsManags managers = Singletone<AudioEventsManags>.instance;
        // Each pair is a method that both classes have and the clip it should play last.
        var sounds = new (string, string)[] { ("step", "onestep"), ("attack", "swordswish"), ("lose", "losesound"),
            ("interact", "click"), ("pickup", "pickup"), ("success", "success") };
        foreach (var (call, clip) in sounds)
        {
            typeof(AudioEventsManags).GetMethod(call).Invoke(managers, null);
            Assert.Equal(clip, Play.LastSound(managers));
            typeof(audioevents).GetMethod(call).Invoke(events, null);
            Assert.Equal(clip, Play.LastSound(events));
        }
    }
}
