/*
 * Runs the room menu. On Start it folds the last run's score into the top score, shows and saves
 * it, and shows the button that switches pacman mode to the other setting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

namespace VR {
public class RoomMenu : MonoBehaviour
{
    [SerializeField] private Text TopScoreBoard;
    
    [SerializeField] private  GameObject pacmanbuttonON;
    [SerializeField] private GameObject pacmanbuttonOFF;
    public void Start() {
         
        checkscore();

        // With pacman mode on, only the OFF button is visible; with it off, only the ON button is.
        if(Singletone<GameSettings>.instance.pacman)
        {
            pacmanbuttonOFF.SetActive(true);
            pacmanbuttonON.SetActive(false);
        }

        else
        {
            pacmanbuttonOFF.SetActive(false);
            pacmanbuttonON.SetActive(true);
        }

    }
    public void checkscore()
    {
        if(Singletone<PlayerManager>.instance.Score >0)
        {
           // Only a strictly higher score replaces TopScore, so a tie is not reported.
           if(Singletone<PlayerManager>.instance.Score > Singletone<PlayerManager>.instance.TopScore) 
           {
            Singletone<PlayerManager>.instance.TopScore = Singletone<PlayerManager>.instance.Score;
            // Sign-in and reporting are asynchronous; their callbacks read TopScore because Score
            // has been reset to 0 by then.
            Social.localUser.Authenticate( (bool login) => {
                    if (login){
                        Social.ReportScore(Singletone<PlayerManager>.instance.TopScore,GPGSManager.leaderboard_highscore,(bool success) => {
                            if(success)
                            {
                                Singletone<AudioEventsManags>.instance.success();
                            }
                        });

                    } });
           }
            // Any positive score is cleared after the comparison, so one run's score is only
            // counted once.
            Singletone<PlayerManager>.instance.Score = 0;
            
            
        }
        TopScoreBoard.text = Singletone<PlayerManager>.instance.TopScore.ToString();
        // The save happens even when Score was 0, after TopScoreBoard has been refreshed.
        Singletone<SaveLoadManager>.instance.SaveCharacter();
    }

   public void pacmanON() {
       Singletone<GameSettings>.instance.pacman = true;
       
   }

   public void pacmanOFF() {
        Singletone<GameSettings>.instance.pacman = false;
   }

}
}
