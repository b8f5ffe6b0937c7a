/*
 * Holds the player's scores and numeric appearance choices, which SaveLoadManager saves and
 * restores.
 */
using UnityEngine;

public class PlayerManager : Singletone<PlayerManager>, IGameManager
{
    public ManagerStatus status { get; private set; }

    [Header("Scores")]
    public int TopScore;
    public int Score;

    [Header("Cloth")]
    public int HairColor = 9;
    public int Eyes = 21;
    public int Hair = 1;
    public int UpBody = 1;
    public int Accessory = 1;
    public int BotBody = 1;
    public int Skirts = 2;
    public int Socks = 3;
    public int Shoes = 2;
    public void Startup()
    {
        Debug.Log("Player manager starting...");

        status = ManagerStatus.Started;
    }
}
