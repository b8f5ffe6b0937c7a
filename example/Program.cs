using UnityEngine;
using VR;

// Does Unity's part in starting the game: loads build scene 0 on a device with a gyroscope, runs
// frames until the managers have loaded, shows the menu, then presses Start.
Engine.scenes[0] = StartScene.Build;
SystemInfo.supportsGyroscope = true;
Engine.Load(0);
Engine.RunUntil(() => Singletone<Managers>.instance.loaded);
Engine.Frame();

StartMenu menu = Object.FindObjectOfType<StartMenu>();
System.Console.WriteLine("Menu: work panel " + (menu.work.activeSelf ? "shown" : "hidden")
    + ", Play Games " + (menu.connected.activeSelf ? "connected" : "disconnected")
    + ", " + (menu.videobutton.activeSelf ? "video button" : "wait button")
    + ", coins " + menu.coins.text);

System.Console.WriteLine("Pressing Start");
menu.StartGame();
Engine.RunUntil(() => Engine.scene == 2);
System.Console.WriteLine("Build scene " + Engine.scene + " has loaded");
