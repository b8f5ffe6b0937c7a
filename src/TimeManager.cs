/*
 * Records the local time at each session start under the PlayerPrefs key LastSession when Managers
 * runs its start sequence.
 */
using UnityEngine;

public class TimeManager : Singletone<TimeManager>, IGameManager
{
    public ManagerStatus status { get; private set; }

    [Header("Daytime")]
    public Material[] skybox;

    public void Startup()
    {
        Debug.Log("Player manager starting...");

        SaveTimeOnline();

        status = ManagerStatus.Started;
    }

    private void SaveTimeOnline()
    {
        // DateTime.ToString uses the current culture, so the format of the stored text depends on
        // device settings.
        PlayerPrefs.SetString("LastSession", System.DateTime.Now.ToString());
    }
}
