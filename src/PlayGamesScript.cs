/*
 * Sets up Google Play Games when the scene starts and wraps the sign-in, achievement and
 * leaderboard calls. Every callback ignores its success flag, so failures are not reported
 * anywhere.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi.Events;


public class PlayGamesScript : MonoBehaviour
{

    void Start(){
        // The default configuration is installed before Activate, so the platform that Social
        // calls route to is built with it. Sign-in then runs through Social.localUser.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        SignIn();

        PlayGamesPlatform.DebugLogEnabled = true;
    }

    private void SignIn(){
        Social.localUser.Authenticate((bool success)=>{
        });
    }

    public void UnlockAchievements(string id){
        // A progress value of 100 reports the achievement as fully unlocked.
        Social.ReportProgress(id,100f,(bool success)=>{
        });
    }
    public void IncrementAchievements(string id, int stepsToIncrement){
        PlayGamesPlatform.Instance.IncrementAchievement(id,stepsToIncrement,(bool success)=>{
        });
    }

    public void ShowAchievementsIU(){
        Social.ShowAchievementsUI();
    }



    public void AdscoreToLeaderboard(string leaderboardID, long score){
        Social.ReportScore(score,leaderboardID,(bool success)=>{
        });
    }

}
