/*
 * Drives a level through Host frames and timed runs, then checks the state a run leaves behind:
 * which panels are active, what PlayerPrefs and GlobalManager hold, which scene is loaded, and
 * what the Play Games platform recorded in its Scores, Progress and Steps. Ads are checked by
 * counting "Interstitial ad shown" in the printed output. Tutorial missions are built by Tutorial
 * with every mission object hidden, so each test can see which object the mission itself turns on.
 * Started also closes the intro before the mission logic runs.
 */
using System.Linq;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// How a run ends and goes on: deaths, restarts, leaving, tutorial missions, scrolling, ads and
/// Play Games.
/// </summary>
public class RunTests : EngineTest
{
    /// <summary>
    /// Casts Social.Active, so it only works while the active social platform is a
    /// PlayGamesPlatform. Its dictionaries are where the reported scores and achievements are read
    /// back.
    /// </summary>
    static PlayGamesPlatform Platform
    {
        get { return (PlayGamesPlatform)Social.Active; }
    }

    /// <summary>
    /// Loads a fresh interstitial into the private "interstitial" field and returns what one frame
    /// prints. An ad line in the result means game code showed an ad again once one was available.
    /// </summary>
    static string ReloadAdAndFrame(GameManager game)
    {
        Private<InterstitialAd>(game.admob, "interstitial").LoadAd(new AdRequest.Builder().Build());
        return Printed(Host.Frame);
    }

    [Fact]
    public void DeathInArcadeShowsTheAdReportsAndRestartSpendsALife()
    {
        GameManager game = Level();
        Host.Frame();
        game.cur_score = 2500;
        game.cur_hp = -1;
        string shown = Printed(() => Host.Run(0.1f));
        // One ad per death, even though 0.1 s spans several frames.
        Assert.Single(Regex.Matches(shown, "Interstitial ad shown"));
        Assert.True(game.panel_gameover.activeSelf && !game.panel_juego.activeSelf);
        Assert.Equal(0, game.cur_hp);
        Assert.Equal(2500, Platform.Scores["LEADERBOARD_ARCADE_ID"]);
        // The keys are compared in order. A score of 2500 reaches the 1000 and 2000 thresholds but
        // not 4000.
        Assert.Equal(new[] { "ACHIEVEMENT_SCORE_1000_ID", "ACHIEVEMENT_SCORE_2000_ID" }, Platform.Progress.Keys);
        // The death is handled once, even with a fresh ad loaded.
        Platform.Progress.Clear();
        Assert.Empty(Regex.Matches(ReloadAdAndFrame(game), "Interstitial ad shown"));
        Assert.Empty(Platform.Progress);

        // An arcade restart loads LoadingScreen after about a second and saves the score as the
        // new best. It also leaves one life fewer, here 2.
        game.RestartGame();
        Host.Run(1.1f);
        Assert.Equal("LoadingScreen", Scene);
        Assert.Equal(2500, PlayerPrefs.GetInt("ArcadeMS"));
        Assert.Equal(2500, game.global_manager.ArcadeMaxScore);
        Assert.Equal(2, game.global_manager.cur_lives);
    }

    /// <summary>
    /// With 2 lives left only the game-over panel opens, and with 1 only the no-lives panel, so
    /// exactly one of the two is active.
    /// </summary>
    [Theory]
    [InlineData(2, false)]
    [InlineData(1, true)]
    public void TheLastLifeShowsTheNoLivesPanel(int lives, bool last)
    {
        GameManager game = Level();
        Host.Frame();
        game.vidas_restantes = lives;
        // Health of exactly 0 is also a death.
        game.cur_hp = 0;
        Host.Frame();
        Assert.Equal(!last, game.panel_gameover.activeSelf);
        Assert.Equal(last, game.panel_nolifes.activeSelf);
    }

    [Fact]
    public void AchievementsGoByScoreAndOnlyABestScoreIsPosted()
    {
        GameManager game = Level();
        Host.Frame();
        // The best of 7000 beats 6000, so nothing goes to the leaderboard. Every threshold up to
        // and including 6000 is still unlocked at 100.
        game.global_manager.ArcadeMaxScore = 7000;
        game.cur_score = 6000;
        game.cur_hp = 0;
        Host.Frame();
        Assert.Empty(Platform.Scores);
        Assert.Equal(new[] { 1000, 2000, 4000, 6000 }.Select(s => "ACHIEVEMENT_SCORE_" + s + "_ID"), Platform.Progress.Keys);
        Assert.All(Platform.Progress.Values, p => Assert.Equal(100, p));
    }

    [Fact]
    public void DeathInStoryShowsGameOverAndRetryReloadsTheLevelWithSavedStats()
    {
        // Loads Level-3 first so the retry can be checked to reload that same scene.
        SceneManager.LoadScene("Level-3");
        Host.Frame();
        GameManager game = Level();
        Host.Frame();
        GlobalManager global = game.global_manager;
        global.game_story = true;
        game.player_level = 2;
        game.puntos_ataque = 3;
        game.cur_score = 500;
        game.cur_hp = 0;
        Host.Frame();
        Assert.True(game.panel_gameover.activeSelf);
        Assert.Equal(0, game.cur_score);
        Assert.Empty(ReloadAdAndFrame(game));

        game.RestartGame();
        Host.Run(1.1f);
        // A destroyed Unity object compares as false, so this confirms the reload removed the old
        // GameManager.
        Assert.False(game);
        Assert.Equal("Level-3", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("Player_level"));
        // The attack points are saved as the float "AP".
        Assert.Equal(3, PlayerPrefs.GetFloat("AP"));
        Assert.Equal(2, global.player_level);
        Assert.Equal(3, global.cur_lives);
        // Story mode never writes the arcade best.
        Assert.False(PlayerPrefs.HasKey("ArcadeMS"));
    }

    /// <summary>
    /// SalirMision writes level and progress before resetting. SalirJuego leaves them reading 0,
    /// which GetInt also returns for a missing key. Both then zero player_level, restore 3 lives
    /// and reach MainMenu after about a second.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LeavingResetsTheRunAndLeavingAMissionSavesFirst(bool mission)
    {
        GameManager game = Level();
        Host.Frame();
        GlobalManager global = game.global_manager;
        global.game_progress = 4;
        global.cur_lives = 1;
        game.player_level = global.player_level = 2;
        if (mission)
        {
            game.SalirMision();
        }
        else
        {
            game.SalirJuego();
        }
        Assert.Equal(mission ? 2 : 0, PlayerPrefs.GetInt("Player_level"));
        Assert.Equal(mission ? 4 : 0, PlayerPrefs.GetInt("GameProgress"));
        Assert.Equal(0, global.player_level);
        Assert.Equal(3, global.cur_lives);
        Host.Run(1.1f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void ResettingTheRunKeepsANewArcadeBest()
    {
        GameManager game = Level();
        Host.Frame();
        game.global_manager.ArcadeMaxScore = 500;
        game.cur_score = 800;
        // Each reset keeps the higher of score and best: 800 beats 500, and the later 300 does not
        // lower it.
        game.RestearGlobal();
        game.cur_score = 300;
        game.RestearGlobal();
        Assert.Equal(800, PlayerPrefs.GetInt("ArcadeMS"));
        Assert.Equal(800, game.global_manager.ArcadeMaxScore);
    }

    static TutorialManager Tutorial(GameManager game, int mission)
    {
        // Wires the manager to the level and Hero, then hides the intro image, the victory panel
        // and both spawners.
        TutorialManager tutorial = Make<TutorialManager>();
        tutorial.num_mision = mission;
        tutorial.game_manager = game;
        tutorial.player_behaviour = Hero;
        tutorial.tuto_imagen.SetActive(false);
        tutorial.panel_victoria.SetActive(false);
        tutorial.instanciador_enemigos.SetActive(false);
        tutorial.InstanciadorBoss.SetActive(false);
        return tutorial;
    }

    [Fact]
    public void AMissionShowsItsIntroAndContinueSavesProgress()
    {
        GameManager game = Level();
        TutorialManager tutorial = Tutorial(game, 1);
        // The intro appears between 1.9 and 2.1 seconds.
        Host.Run(1.9f);
        Assert.False(tutorial.tuto_imagen.activeSelf);
        Host.Run(0.2f);
        Assert.True(tutorial.tuto_imagen.activeSelf);
        // Closing the intro sets the animator's "Close" bool but does not complete the mission.
        tutorial.CerrarTuto();
        Host.Frame();
        Assert.True(tutorial.tuto_anim.GetBool("Close"));
        Assert.False(game.mision_completed);

        // Mission 1 completes on a tap of the hero. Seguir then saves progress 2 and loads
        // Story-Main after about a second.
        Tap(Hero);
        Host.Frame();
        Assert.True(game.mision_completed && tutorial.panel_victoria.activeSelf);
        tutorial.Seguir();
        Host.Run(1.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("GameProgress"));
        Assert.Equal("Story-Main", Scene);
    }

    static TutorialManager Started(GameManager game, int mission)
    {
        TutorialManager tutorial = Tutorial(game, mission);
        tutorial.CerrarTuto();
        Host.Frame();
        return tutorial;
    }

    [Fact]
    public void MissionTwoSpawnsEnemiesUntilItsObjectAppears()
    {
        GameManager game = Level();
        TutorialManager tutorial = Started(game, 2);
        Assert.True(tutorial.instanciador_enemigos.activeSelf);
        Assert.False(game.mision_completed);
        // Any object tagged "TutoOBJ" completes the mission and stops the enemy spawner.
        new GameObject("Goal").tag = "TutoOBJ";
        Host.Frame();
        Assert.True(game.mision_completed);
        Assert.False(tutorial.instanciador_enemigos.activeSelf);
    }

    [Fact]
    public void MissionThreeWantsTheMiddleAttack()
    {
        GameManager game = Level();
        Started(game, 3);
        // A tap at the default attack does not count. After half a second, a tap with cur_attack 1
        // does.
        Tap(Hero);
        Host.Frame();
        Assert.False(game.mision_completed);
        Host.Run(0.5f);
        game.cur_attack = 1;
        Tap(Hero);
        Host.Frame();
        Assert.True(game.mision_completed);
    }

    [Fact]
    public void MissionFourWantsASpentPointOnceThePauseIsOver()
    {
        GameManager game = Level();
        TutorialManager tutorial = Started(game, 4);
        Assert.True(tutorial.instanciador_enemigos.activeSelf);
        // A point spent while paused only counts once ClosePause has run.
        game.PauseGame();
        game.puntos_defensa = 1;
        Host.Frame();
        Assert.False(game.mision_completed);
        game.ClosePause();
        Host.Frame();
        Assert.True(game.mision_completed);
        Assert.False(tutorial.instanciador_enemigos.activeSelf);
    }

    [Fact]
    public void LaterMissionsHandEnemiesOverToTheBossAtTheirDifficulty()
    {
        GameManager game = Level();
        TutorialManager tutorial = Tutorial(game, 5);
        // When dificultad reaches max_dificultad, the enemy spawner is swapped for the boss
        // spawner.
        tutorial.max_dificultad = 1;
        tutorial.CerrarTuto();
        Host.Frame();
        Assert.True(tutorial.instanciador_enemigos.activeSelf);
        Assert.False(tutorial.InstanciadorBoss.activeSelf);
        game.dificultad = 1;
        Host.Frame();
        Assert.False(tutorial.instanciador_enemigos.activeSelf);
        Assert.True(tutorial.InstanciadorBoss.activeSelf);
        new GameObject("Goal").tag = "TutoOBJ";
        Host.Frame();
        Assert.True(game.mision_completed);
    }

    [Fact]
    public void AReplayedMissionSavesNoLowerProgress()
    {
        GameManager game = Level();
        TutorialManager tutorial = Started(game, 2);
        // Progress 5 is above what mission 2 would save, so Seguir leaves it alone and writes no
        // key.
        game.global_manager.game_progress = 5;
        tutorial.Seguir();
        Assert.Equal(5, game.global_manager.game_progress);
        Assert.False(PlayerPrefs.HasKey("GameProgress"));
    }

    [Fact]
    public void SceneryScrollsHaltsForTheHeroStopsAtTheEndAndIsRemovedFarAway()
    {
        GameManager game = Level();
        ObjectsScripts rock = Make<ObjectsScripts>();
        // A speed of 2 gives a velocity of -2. After 1 s the rock has moved to x -2 and the sky
        // offset has reached 0.5.
        rock.speed = 2;
        ScrollBackground sky = Make<ScrollBackground>();
        Renderer sky_renderer = sky.gameObject.AddComponent<Renderer>();
        Host.Run(1f);
        Assert.Equal(-2, rock.rb_object.velocity.x);
        Assert.Equal(0.5f, sky_renderer.material.mainTextureOffset.x, 3);
        Assert.Equal(-2, rock.transform.position.x, 1);

        // While the hero attacks, the rock stops and the sky offset stays at 0.5.
        Hero.atacando = true;
        Host.Run(1f);
        Assert.Equal(0, rock.rb_object.velocity.x);
        Assert.Equal(0.5f, sky_renderer.material.mainTextureOffset.x, 3);
        Hero.atacando = false;
        // A completed mission stops the rock and sets the sky's speedX to 0.
        game.mision_completed = true;
        Host.Frame();
        Assert.Equal(0, rock.rb_object.velocity.x);
        Assert.Equal(0, sky.speedX);

        // At x 31 the rock is destroyed.
        rock.transform.position = new Vector3(31, 0, 0);
        Host.Frame();
        Assert.False(rock);
    }

    [Fact]
    public void AdsAreRequestedAtStartAndTheMenusSwitchTheBanner()
    {
        GlobalManager global = Global();
        Host.Frame();
        AdmobBasicScript admob = global.GetComponent<AdmobBasicScript>();
        // After the first frame the banner shows and an interstitial is loaded. MainMenuManager
        // hides the banner, and ShowBanner brings it back.
        Assert.True(Banner(global).IsShowing);
        Assert.True(Private<InterstitialAd>(admob, "interstitial").IsLoaded());
        Make<MainMenuManager>();
        Host.Frame();
        Assert.False(Banner(global).IsShowing);
        admob.ShowBanner();
        Assert.True(Banner(global).IsShowing);

        // The second call shows nothing, because the first one used up the loaded ad.
        string shown = Printed(() => { admob.ShowInterstitial(); admob.ShowInterstitial(); });
        Assert.Single(Regex.Matches(shown, "Interstitial ad shown"));
    }

    [Fact]
    public void PlayGamesSignsInAndKeepsAchievementsAndScores()
    {
        PlayGamesScript games = Global().GetComponent<PlayGamesScript>();
        Host.Frame();
        Assert.True(Social.localUser.authenticated);
        // Unlocking records progress 100. Increments add up, 3 + 2 = 5 steps. The leaderboard
        // keeps 700, not the later 400. The achievements view prints "id: 100%".
        games.UnlockAchievements(GPGSIds.achievement_katana_de_recluta);
        games.IncrementAchievements(GPGSIds.achievement_katana_de_soldado, 3);
        games.IncrementAchievements(GPGSIds.achievement_katana_de_soldado, 2);
        games.AdscoreToLeaderboard(GPGSIds.leaderboard_asesinos_de_la_katana, 700);
        games.AdscoreToLeaderboard(GPGSIds.leaderboard_asesinos_de_la_katana, 400);
        Assert.Equal(100, Platform.Progress[GPGSIds.achievement_katana_de_recluta]);
        Assert.Equal(5, Platform.Steps[GPGSIds.achievement_katana_de_soldado]);
        Assert.Equal(700, Platform.Scores[GPGSIds.leaderboard_asesinos_de_la_katana]);
        Assert.Contains(GPGSIds.achievement_katana_de_recluta + ": 100%", Printed(games.ShowAchievementsIU));
    }
}
