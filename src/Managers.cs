/*
 * Bootstraps the game's manager components, which all live on this one persistent object. Awake
 * keeps only the instance that Singletone's lookup returns, caches each component in a static
 * property, builds the start order and launches StartupManagers. That coroutine calls Startup on
 * every manager in list order. It then polls their status once per frame until all of them report
 * Started, and finally sets loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[RequireComponent(typeof(PlayerManager))]
[RequireComponent(typeof(TimeManager))]
[RequireComponent(typeof(SaveLoadManager))]
[RequireComponent(typeof(LevelManager))]
[RequireComponent(typeof(InventoryManager))]
[RequireComponent(typeof(GameSettings))]
[RequireComponent(typeof(GPGSManager))]
[RequireComponent(typeof(AudioEventsManags))]
public class Managers : Singletone<Managers>
{
    public int numModules, numReady;

    public static PlayerManager playerManager { get; set; }
    public static TimeManager timeManager { get; set; }
    public static SaveLoadManager saveLoadManager { get; set; }
    public static LevelManager levelManager { get; set; }
    public static InventoryManager inventoryManager { get; set; }
    public static GameSettings GameSettings { get; set; }
    public static GPGSManager GPGSManager { get; set; }
    public static AudioEventsManags AudioEventsManags { get; set; }

    public bool loaded;

    public List<IGameManager> _startSequence;

    void Awake()
    {
        // A second Managers object, such as one placed in a later scene, is destroyed, so only the
        // first copy found persists across scene loads.
        if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        GetManagers();
        CreateSequence();

        StartCoroutine(StartupManagers());
    }

    private void GetManagers()
    {
        playerManager = GetComponent<PlayerManager>();
        timeManager = GetComponent<TimeManager>();
        saveLoadManager = GetComponent<SaveLoadManager>();
        levelManager = GetComponent<LevelManager>();
        inventoryManager = GetComponent<InventoryManager>();
        GameSettings = GetComponent<GameSettings>();
        GPGSManager = GetComponent<GPGSManager>();
        AudioEventsManags = GetComponent<AudioEventsManags>();
    }

    private void CreateSequence()
    {
        _startSequence = new List<IGameManager>();
        _startSequence.Add(playerManager);
        _startSequence.Add(timeManager);
        _startSequence.Add(levelManager);
        // SaveLoadManager's Startup copies saved values into the PlayerManager and
        // InventoryManager fields, and no later Startup in this list resets them.
        _startSequence.Add(saveLoadManager);
        _startSequence.Add(inventoryManager);
        _startSequence.Add(GameSettings);
        _startSequence.Add(GPGSManager);
        _startSequence.Add(AudioEventsManags);
    }

    private IEnumerator StartupManagers()
    {
        foreach (IGameManager manager in _startSequence)
        {
            manager.Startup();
        }
        // Counting starts one frame after every Startup call has returned.
        yield return null;

        int numModules = _startSequence.Count;
        int numReady = 0;

        while (numReady < numModules)
        {
            int lastReady = numReady;
            numReady = 0;

            foreach (IGameManager manager in _startSequence)
            {
                if (manager.status == ManagerStatus.Started)
                {
                    numReady++;
                }
            }
            // Progress is logged only when the ready count rises. With all eight managers already
            // Started, the first pass counts 8, logs Progress: 8/8, and the loop ends.
            if (numReady > lastReady)
            {
                Debug.Log("Progress: " + numReady + "/" + numModules);
            }
            yield return null;
        }
        Debug.Log("All managers started up");
        loaded = true;
    }
}
