/*
 * Drives the player's gaze controls frame by frame: each test first calls Play.Launch or
 * Play.NewGame, builds its objects, then steps the Engine loop with Frame or RunFrames while
 * setting Input fields and checking results. Player builds the rig most tests share: an event
 * system, a ground collider, a tagged body with rigidbody, collider, animator and
 * PlayerController, and a head child carrying the camera, headniv and a crosshair child. Triggers
 * are fed by calling SendMessage with the collider by hand, so each check follows that call
 * without waiting for a frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VR;
using Xunit;

// Gaze control, head and crosshair, the door, the world menu, the FPS counter, props' triggers.
public class GazeTests
{
    /// <summary>The player as the levels hold him: a body on the ground, a head with the camera and the crosshair.</summary>
    static PlayerController Player(float yaw = 180)
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
        var ground = new GameObject("ground");
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.transform.localScale = new Vector3(20, 1, 20);
        ground.AddComponent<Collider>();

        var body = new GameObject("Player") { tag = "Player" };
        body.transform.localScale = new Vector3(1, 2, 1);
        body.AddComponent<Rigidbody>();
        body.AddComponent<Collider>();
        PlayerController player = body.AddComponent<PlayerController>();
        player.anim = body.AddComponent<Animator>();
        // Both flags exist and are false before the controller's first frame reads them.
        player.anim.bools["walking"] = player.anim.bools["running"] = false;
        var head = new GameObject("Head");
        head.transform.position = new Vector3(0, 1.6f, 0);
        // The head is placed at y 1.6 before parenting; the parent setter keeps that world
        // position, so its local offset comes out as (0, 1.6, 0).
        head.transform.parent = body.transform;
        head.AddComponent<headniv>();
        player.Set("eventcamera", head.AddComponent<Camera>());
        new GameObject("crosshair").AddComponent<crosshair>().transform.parent = head.transform;
        // Turning the body after the head and crosshair are parented carries them along; with the
        // default yaw of 180 the body's forward is (0, 0, -1).
        body.transform.eulerAngles = new Vector3(0, yaw, 0);
        return player;
    }

    static Transform Head => GameObject.Find("Head").transform;

    [Fact]
    public void GazePressesButtonsWalksAndActivatesObjects()
    {
        Play.Launch(gyroscope: false);
        PlayerController player = Player();
        AudioEventsManags sounds = Singletone<AudioEventsManags>.instance;
        Engine.Frame();
        Assert.True(player.isGround);
        // A drag of 5 is the grounded value; the airborne check near the end expects 0.
        Assert.Equal(5, player.rigid.drag);

        var panel = new GameObject("Button") { layer = LayerMask.NameToLayer("WorldUI") };
        panel.transform.position = new Vector3(0, 1.6f, 1.5f);
        int clicks = 0;
        panel.AddComponent<Button>().onClick.AddListener(() => clicks++);
        Engine.Frame();
        Assert.Same(panel, EventSystem.current.currentSelectedGameObject);
        // Holding the key: 20 frames give the first click, 15 more a second one, so a held press
        // repeats, and the player stays still while the gaze rests on the button.
        Input.anyKey = true;
        Engine.RunFrames(20);
        Assert.Equal(1, clicks);
        Assert.Equal("click", Play.LastSound(sounds));
        Assert.False(player.walking);
        Engine.RunFrames(15);
        Assert.Equal(2, clicks);
        Input.anyKey = false;
        // Hiding the button and releasing for 30 frames leaves nothing under the gaze, so the next
        // press walks instead of clicking.
        panel.SetActive(false);
        Engine.RunFrames(30);

        Input.anyKey = true;
        Engine.Frame();
        Assert.True(player.walking);
        // Walking sets a speed of 1.5 along the body's backward axis; with yaw 180 that is (0, 0,
        // 1.5), checked to three decimals.
        Assert.Equal(0, Vector3.Distance(player.transform.forward * -1.5f, player.rigid.velocity), 3);
        Input.anyKey = false;
        Engine.Frame();
        Assert.False(player.walking);

        var door = new GameObject("door") { tag = "ActiveObject" };
        door.transform.position = new Vector3(0, 1.6f, 1);
        door.AddComponent<Collider>();
        Renderer look = door.AddComponent<Renderer>();
        look.materials = new[] { new Material(Shader.Find("Standard")) };
        door.AddComponent<AudioSource>();
        door.AddComponent<Animator>().bools["open"] = false;
        door.AddComponent<opendoor>();
        // Three frames with the door under the gaze are enough for its material to take the
        // highlight shader.
        Engine.RunFrames(3);
        Assert.Equal("Mobile/VertexLit", look.materials[0].shader.name);
        Input.anyKey = Input.anyKeyDown = true;
        Engine.Frame();
        Assert.True(door.GetComponent<Animator>().GetBool("open"));
        // Three clicks in all: the two button presses plus the press that opened the door.
        Assert.Equal(3, sounds.GetComponent<AudioSource>().played.FindAll(c => c.name == "click").Count);
        Input.anyKey = false;
        var drawer = new GameObject("drawer") { tag = "ActiveObject" };
        // The drawer sits at z 0.3, nearer the head than the door at z 1, so it takes the
        // highlight and the door goes back to Standard.
        drawer.transform.position = new Vector3(0, 1.6f, 0.3f);
        drawer.transform.localScale = new Vector3(1, 1, 0.1f);
        drawer.AddComponent<Collider>();
        Renderer drawerLook = drawer.AddComponent<Renderer>();
        drawerLook.materials = new[] { new Material(Shader.Find("Standard")) };
        Engine.Frame();
        Assert.Equal(("Standard", "Mobile/VertexLit"), (look.materials[0].shader.name, drawerLook.materials[0].shader.name));
        // Moving both props to x 5 takes them out of the gaze, and both return to Standard.
        drawer.transform.position = door.transform.position = new Vector3(5, 1.6f, 1);
        Engine.Frame();
        Assert.Equal(("Standard", "Standard"), (look.materials[0].shader.name, drawerLook.materials[0].shader.name));

        // Lifted to y 5 and off the ground, the player gets drag 0 and no velocity even with the
        // key held.
        player.transform.position = new Vector3(0, 5, 0);
        player.rigid.velocity = new Vector3();
        Input.anyKey = true;
        Engine.Frame();
        Assert.Equal(0, player.rigid.drag);
        Assert.Equal(0, player.rigid.velocity.magnitude);
    }

    [Fact]
    public void BodyTurnsTowardTheHead()
    {
        Play.NewGame();
        PlayerController player = Player(yaw: 0);
        Engine.Frame();
        // A dot product of 0.5 or more means the body's forward is within 60 degrees of the head's
        // reversed forward; right after building with yaw 0 it is not, and ten frames later it is.
        Assert.True(Vector3.Dot(player.transform.forward, -Head.forward) < 0.5f);
        Engine.RunFrames(10);
        Assert.True(Vector3.Dot(player.transform.forward, -Head.forward) >= 0.5f);
    }

    [Fact]
    public void HeadFollowsTheMouseOrTheGyroscope()
    {
        Play.NewGame();
        Player();
        Engine.Frame();
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        // One scroll step and 0.5 of Mouse X must leave the head at euler x 350 and y 10, within
        // two decimals, with the crosshair facing the same way.
        Input.mouseScrollDelta = new Vector2(0, 1);
        Input.axes["Mouse X"] = 0.5f;
        Engine.Frame();
        Assert.Equal(350, Head.eulerAngles.x, 2);
        Assert.Equal(10, Head.eulerAngles.y, 2);
        Assert.Equal(0, Vector3.Distance(Head.forward, GameObject.Find("crosshair").transform.forward), 3);

        Play.NewGame();
        // Set before Player is built, so the rig starts with a gyroscope available.
        SystemInfo.supportsGyroscope = true;
        Player();
        // The conjugate is the inverse of a unit quaternion.
        Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
        Quaternion wanted = Quaternion.Euler(0, 20, 10);
        // Undoing on both sides the fixed turns that the head is expected to apply around the gyro
        // reading means the head should end exactly at wanted.
        Input.gyro.attitude = Inverse(Quaternion.Euler(90, 180, 0)) * wanted * Inverse(Quaternion.Euler(0, 0, 180));
        Engine.Frame();
        Assert.True(Input.gyro.enabled);
        Assert.Equal(0, Vector3.Distance(wanted * Vector3.forward, Head.forward), 3);
        Assert.Equal(0, Vector3.Distance(wanted * Vector3.up, Head.up), 3);
    }

    [Fact]
    public void DoorOpensOnActivateAndClosesWhenLeft()
    {
        Play.NewGame();
        var door = new GameObject("door");
        AudioSource sound = door.AddComponent<AudioSource>();
        Animator animator = door.AddComponent<Animator>();
        animator.bools["open"] = false;
        door.AddComponent<opendoor>();
        Engine.Frame();
        door.SendMessage("Activate");
        Assert.True(animator.GetBool("open"));
        Assert.Single(sound.played);
        Collider leaving = new GameObject("Player").AddComponent<Collider>();
        door.SendMessage("OnTriggerExit", leaving);
        Assert.False(animator.GetBool("open"));
        Assert.Equal(2, sound.played.Count);
        // Leaving a door that is already closed plays no second sound.
        door.SendMessage("OnTriggerExit", leaving);
        Assert.Equal(2, sound.played.Count);
    }

    [Fact]
    public void WorldMenuGrowsForThePlayerAndShrinksForAnyoneLeaving()
    {
        Play.NewGame();
        Collider player = Player().GetComponent<Collider>();
        Collider ball = new GameObject("ball").AddComponent<Collider>();
        GameObject menu = new GameObject("WorldMenu").AddComponent<ShowUI>().gameObject;
        Engine.Frame();
        Assert.Equal(0.01f, menu.transform.localScale.x, 4);
        // A non-player entering leaves the menu at 0.01, but any collider leaving shrinks it back,
        // as the ball's exit after the player's entry shows.
        menu.SendMessage("OnTriggerEnter", ball);
        Assert.Equal(0.01f, menu.transform.localScale.x, 4);
        menu.SendMessage("OnTriggerEnter", player);
        Engine.RunFrames(3);
        menu.SendMessage("OnTriggerExit", ball);
        Engine.RunFrames(15);
        Assert.Equal(0.01f, menu.transform.localScale.x, 4);
        menu.SendMessage("OnTriggerEnter", player);
        Engine.RunFrames(15);
        // Fifteen frames after the player enters, the scale reaches 1 to one decimal.
        Assert.Equal(1f, menu.transform.localScale.x, 1);
    }

    [Fact]
    public void FpsCounterShowsTheFramesOfEachSecond()
    {
        Play.NewGame();
        var counter = new GameObject("FPS");
        Text text = counter.AddComponent<Text>();
        counter.AddComponent<FPScanv>();
        Engine.RunFrames(30);
        // After 30 frames no full second has been counted, so the text reads 0.
        Assert.Equal("0 FPS", text.text);
        Engine.RunFrames(40);
        // After 70 frames in all, one second has passed if each frame is a sixtieth, and the count
        // shown is 60 to 62.
        Assert.Matches("^6[0-2] FPS$", text.text);
    }

    [Fact]
    public void PropsReactToTheirTriggers()
    {
        Play.NewGame();
        var ball = new GameObject("ball");
        AudioSource bounce = ball.AddComponent<AudioSource>();
        ball.AddComponent<ballscript>();
        var start = new GameObject("start");
        start.transform.position = new Vector3(3, 0, 3);
        returnballcollider field = new GameObject("field").AddComponent<returnballcollider>();
        field.pushtarget = ball;
        field.start = start;
        var dancer = new GameObject("dancer");
        Animator animator = dancer.AddComponent<Animator>();
        dancer.AddComponent<playanimation>().animation = "dance";
        Engine.Frame();
        Assert.Equal("dance", animator.state);

        Collider other = new GameObject("Player").AddComponent<Collider>();
        ball.SendMessage("OnTriggerEnter", other);
        Assert.Single(bounce.played);
        ball.transform.position = new Vector3(9, 0, 9);
        field.gameObject.SendMessage("OnTriggerExit", other);
        // A player leaving the field does not move the ball; only the ball's own collider leaving
        // sends it back to start at (3, 0, 3).
        Assert.Equal(9, ball.transform.position.x);
        field.gameObject.SendMessage("OnTriggerExit", ball.AddComponent<Collider>());
        Assert.Equal(0, Vector3.Distance(start.transform.position, ball.transform.position), 3);
    }
}
