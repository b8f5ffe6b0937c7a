/*
 * Holds the key flag and the coin count. SaveLoadManager saves Coins and overwrites it from saved
 * data.
 */
using UnityEngine;

public class InventoryManager : Singletone<InventoryManager>, IGameManager
{
    public ManagerStatus status { get; private set; }

    public bool key;
    [Header("Stats")]
    public int Coins = 10;

    public void Startup()
    {
        Debug.Log("Player manager starting...");

        status = ManagerStatus.Started;
    }
}
