/*
 * Wraps Google Play Games sign-in and leaderboard display as one of the game managers, and keeps
 * the latest sign-in result in the public auth flag. Startup activates the platform before
 * anything else, so the other methods rely on it having run.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;

public class GPGSManager : Singletone<GPGSManager>, IGameManager
{
    public ManagerStatus status { get; private set; }

    public const string leaderboard_highscore = "LEADERBOARD_ID";
   
    public bool auth;

    public void Startup()
    {
        Debug.Log("Player manager starting...");

        PlayGamesPlatform.Activate();
        OnConnectionResponse(PlayGamesPlatform.Instance.localUser.authenticated);

        status = ManagerStatus.Started;
    }

    public void onClickConnect()
    {
        // The callback runs only when authentication finishes, so auth changes some time after
        // this method has returned.
        Social.localUser.Authenticate((bool success) => {
            OnConnectionResponse(success);
        });
    }

    private void OnConnectionResponse(bool authorized)
    {
        auth = authorized;
    }

    public void ShowLeaderBoard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI();    
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
        OnConnectionResponse(PlayGamesPlatform.Instance.localUser.authenticated);
    }
}
