/*
 * Drives the menu-side scripts on a fresh engine. Menu builds the persistent GlobalManager, with
 * ads and Play Games, and the main menu on top of it. Tests press buttons by calling their methods
 * and then run the clock past the fade, which takes about a second. They read the active scene
 * name, PlayerPrefs, Application.openedURL and Application.quitRequested. An empty scene name
 * means that nothing was loaded.
 */
using System.Collections;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The logo, the fade, the persistent object, the main menu, the cutscene, the story map and the
/// loading screen.
/// </summary>
public class MenuTests : EngineTest
{
    static MainMenuManager Menu()
    {
        Global();
        return Make<MainMenuManager>();
    }

    [Fact]
    public void LogoLoadsTheMenuAfterItsTime()
    {
        Make<LogoIntro>().time_to_change = 1;
        Host.Run(0.95f);
        // The menu is not loaded at 0.95 s and is loaded by 1.05 s with time_to_change at 1.
        Assert.Equal("", Scene);
        Host.Run(0.1f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void AnActiveFadeHidesItselfAndAStartedOneLoadsItsLevel()
    {
        Transiciones fade = Make<Transiciones>();
        Host.Run(0.5f);
        // An active fade is about half filled at 0.5 s and hides itself by 1.1 s.
        Assert.InRange(fade.transicion_image.fillAmount, 0.4f, 0.6f);
        Host.Run(0.6f);
        Assert.False(fade.gameObject.activeSelf);

        fade.gameObject.SetActive(true);
        // A fade restarted with transicion_activa false loads nombre_next_level after about one
        // second.
        fade.transicion_activa = false;
        fade.nombre_next_level = "Next";
        Host.Run(0.95f);
        Assert.Equal("", Scene);
        Host.Run(0.1f);
        Assert.Equal("Next", Scene);
    }

    [Fact]
    public void SavedProgressAndBestAreReadAtStartAndStoryReadsSavedStats()
    {
        PlayerPrefs.SetInt("GameProgress", 3);
        PlayerPrefs.SetInt("ArcadeMS", 900);
        PlayerPrefs.SetFloat("Pts_EXP", 1.5f);
        PlayerPrefs.SetInt("Player_level", 2);
        PlayerPrefs.SetFloat("AP", 4);
        GlobalManager global = Make<GlobalManager>("GlobalManager");
        Host.Frame();
        Assert.Equal(3, global.game_progress);
        Assert.Equal(900, global.ArcadeMaxScore);
        // At start only progress and the best score are read, so player_level stays 0. The saved
        // stats are read only when Story-Main loads with game_story set, and the object is still
        // alive after that load.
        Assert.Equal(0, global.player_level);

        global.game_story = true;
        SceneManager.LoadScene("Story-Main");
        Host.Frame();
        Assert.True(global);
        Assert.Equal(2, global.player_level);
        Assert.Equal(1.5f, global.pts_exp);
        Assert.Equal(4, global.puntos_ataque);
    }

    [Theory]
    [InlineData(0, "CutScene01")]
    [InlineData(2, "Story-Main")]
    public void StoryButtonOpensTheCutsceneOnANewGameAndTheMapLater(int progress, string scene)
    {
        MainMenuManager menu = Menu();
        Host.Frame();
        menu.global_manager.game_progress = progress;
        // Progress 0 means a new game and leads to the cutscene; any later progress tested opens
        // the map. Both paths set game_story and play the button sound.
        menu.StartStory();
        Host.Run(1.1f);
        Assert.Equal(scene, Scene);
        Assert.True(menu.global_manager.game_story);
        Assert.True(menu.global_manager.sonido_btn.isPlaying);
    }

    [Theory]
    [InlineData(5, 0.5f, "")]
    [InlineData(6, 1f, "LoadingScreen")]
    public void ArcadeIsDimmedAndRefusedBelowProgressSix(int progress, float alpha, string scene)
    {
        PlayerPrefs.SetInt("GameProgress", progress);
        MainMenuManager menu = Menu();
        Host.Frame();
        menu.GoArcade();
        Host.Run(1.1f);
        // Progress 5 dims the arcade button to alpha 0.5 and loads nothing, while 6 loads the
        // loading screen.
        Assert.Equal(alpha, menu.arcade_mode_btn.color.a);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void PopUpScreensFollowTheirFlagsAndBlockTheMenu()
    {
        MainMenuManager menu = Menu();
        ImagenSocialPopUp popup = Make<ImagenSocialPopUp>();
        popup.main_manager = menu;
        Host.Frame();
        menu.OpenSocial();
        menu.OpenShop();
        Host.Frame();
        Assert.True(menu.pantalla_social.activeSelf && menu.pantalla_shop.activeSelf);

        // While either pop-up is open, every menu button is refused: no next level is set, no link
        // is opened and no quit is requested.
        menu.global_manager.game_progress = 6;
        menu.GoArcade();
        menu.StartStory();
        menu.MoreGames();
        menu.ExitGame();
        Assert.Null(menu.transiciones_script.nombre_next_level);
        Assert.Null(Application.openedURL);
        Assert.False(Application.quitRequested);

        popup.Regresar();
        Assert.True(popup.animation_pop_up.GetBool("Close"));
        popup.CerrarPU();
        popup.CerrarTienda();
        Host.Frame();
        Assert.False(menu.pantalla_social.activeSelf || menu.pantalla_shop.activeSelf);
    }

    [Fact]
    public void RankingAndMedalsAskToSignInFirst()
    {
        MainMenuManager menu = Menu();
        Host.Frame();
        foreach (bool ranking_first in new[] { true, false })
        {
            // A platform whose sign-in has not run yet.
            PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
            PlayGamesPlatform.Activate();
            // On a fresh platform the first press prints nothing and only signs in. The second
            // press then shows the other list. The loop tries both orders.
            Assert.Equal("", Printed(ranking_first ? menu.BtnRanking : menu.BtnMedallas));
            Assert.True(Social.localUser.authenticated);
            string shown = Printed(ranking_first ? menu.BtnMedallas : menu.BtnRanking);
            Assert.Contains(ranking_first ? "Achievements" : "Leaderboard LEADERBOARD_ARCADE_ID", shown);
        }
    }

    [Fact]
    public void LinksOpenTheirAddressesAndExitQuits()
    {
        MainMenuManager menu = Menu();
        Host.Frame();
        menu.MoreGames();
        Assert.Equal("https://studio-games.example/more-games", Application.openedURL);
        menu.GotoFB();
        Assert.Equal("https://studio-social.example/page", Application.openedURL);
        menu.ExitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void DialogueWalksItsLinesThenRaisesProgressAndLoadsTheMap()
    {
        // Built with Make rather than Global, with no ads or Play Games.
        GlobalManager global = Make<GlobalManager>("GlobalManager");
        CSDialog dialog = Make<CSDialog>();
        dialog.lineas_dialogo = new[] { "Hola", "Adios" };
        IEnumerator typing = dialog.AutoType();
        while (typing.MoveNext())
        {
            // Each typing step waits 2 s, and typing ends showing the first line.
            Assert.Equal(2f, ((WaitForSeconds)typing.Current).seconds);
        }
        Assert.Equal("Hola", dialog.dialogo.text);

        Host.Frame();
        dialog.Pasar();
        Host.Frame();
        Assert.Equal("Adios", dialog.dialogo.text);
        dialog.Pasar();
        Host.Frame();
        // The press after the last line does not yet raise progress; the next one sets it to 1,
        // saves it and loads the map after the fade.
        Assert.Equal(0, global.game_progress);
        dialog.Pasar();
        Host.Run(1.1f);
        Assert.Equal(1, global.game_progress);
        Assert.Equal(1, PlayerPrefs.GetInt("GameProgress"));
        Assert.Equal("Story-Main", Scene);
    }

    [Fact]
    public void MapOpensLocksByProgressShowsTheBannerAndLoadsALevel()
    {
        GlobalManager global = Global();
        LevelManager map = Make<LevelManager>();
        map.candados = new[] { new GameObject("Lock"), new GameObject("Lock"), new GameObject("Lock") };
        Host.Frame();
        global.game_progress = 3;
        Host.Frame();
        // Progress 3 hides the first two locks and keeps the third. The map also shows the banner.
        Assert.Equal(new[] { false, false, true }, map.candados.Select(c => c.activeSelf));
        Assert.True(Banner(global).IsShowing);

        map.ChangeLevel("Level-2");
        // Choosing a level hides the banner before the fade loads that level.
        Assert.False(Banner(global).IsShowing);
        Host.Run(1.1f);
        Assert.Equal("Level-2", Scene);
    }

    [Fact]
    public void BackFromTheMapResetsTheRunAndLoadsTheMenu()
    {
        GlobalManager global = Global();
        LevelManager map = Make<LevelManager>();
        Host.Frame();
        global.game_story = true;
        global.player_level = 4;
        global.puntos_ataque = 2;
        global.cur_lives = 1;
        map.BackToMain();
        Host.Run(1.1f);
        // Going back clears the story flag, the level and the points, refills lives to 3 and loads
        // the menu.
        Assert.False(global.game_story);
        Assert.Equal(0, global.player_level);
        Assert.Equal(0, global.puntos_ataque);
        Assert.Equal(3, global.cur_lives);
        Assert.Equal("MainMenu", Scene);
    }

    [Theory]
    [InlineData(false, "Arcade-Level")]
    [InlineData(true, "")]
    public void LoadingScreenShowsTheAttemptsThenLoadsOnlyArcade(bool story, string scene)
    {
        GlobalManager global = Make<GlobalManager>("GlobalManager");
        global.cur_lives = 2;
        global.game_story = story;
        LSManager screen = Make<LSManager>();
        Host.Run(3.9f);
        // The remaining attempts are shown. Arcade loads between 3.9 s and 5.4 s, while story mode
        // loads nothing.
        Assert.Equal("Intentos Restantes : 2", screen.texto_cant_vidas.text);
        Assert.Equal("", Scene);
        Host.Run(1.5f);
        Assert.Equal(scene, Scene);
    }
}
