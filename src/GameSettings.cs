/*
 * Holds global flags that other managers share. At startup it sets a 60 fps frame-rate target and
 * loads every Material under Resources/skybox into skybox.
 */
using UnityEngine;

public class GameSettings : Singletone<GameSettings>, IGameManager
{
    public ManagerStatus status { get; private set; }

    public bool loaded;
    public bool pacman;
    public bool loadscene;
    public bool donator;

    [Header("Daytime")]
    public Material[] skybox;
    public void Startup()
    {
        Debug.Log("Player manager starting...");

        Application.targetFrameRate = 60;

        skybox = Resources.LoadAll<Material>("skybox/");

        status = ManagerStatus.Started;
    }
}
