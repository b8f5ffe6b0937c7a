/*
 * Moves the game between scenes: it first loads the scene at build index 1, then the requested
 * scene. GameSettings.loadscene blocks overlapping transitions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelManager : Singletone<LevelManager>, IGameManager
{
    public ManagerStatus status { get; private set; }

    public int currScene;
    public int currSceneexit;
    public float loadtime = 5f;

    public void Startup()
    {
        Debug.Log("Player manager starting...");

        status = ManagerStatus.Started;
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void LoadLvl(int scenenum, int exitnum)
    {
        // While a transition is running, loadscene stays true, so further calls are ignored until
        // LoadRoomScreen clears it.
        if(Singletone<GameSettings>.instance.loadscene == false)
        {
            Singletone<GameSettings>.instance.loadscene = true;
            currScene = scenenum;
            currSceneexit = exitnum;
            Singletone<SaveLoadManager>.instance.SaveCharacter();
            SceneManager.LoadScene(1);
            // The coroutine survives the scene change because this component sits on the Managers
            // object, which is kept with DontDestroyOnLoad.
            StartCoroutine(LoadRoomScreen(scenenum, exitnum));
        }
    }
    IEnumerator LoadRoomScreen(int scenenum, int exitnum)
    {
        yield return new WaitForSeconds(3);
        AsyncOperation async = Application.LoadLevelAsync(scenenum);
        while (!async.isDone)
        {
            yield return null;
        }
        Singletone<GameSettings>.instance.loadscene = false;
    }
}
