/*
 * Drives the main menu: it finds GlobalManager and the ad component by tag, hides the banner, and
 * each frame shows the social and shop screens from their flags. Most buttons do nothing while
 * either screen is open. Others start story or arcade mode through the transition object, open
 * leaderboards and achievements through the social platform, or open external pages.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {

    public GlobalManager global_manager;
    public AdmobBasicScript admob;
    public Transiciones transiciones_script;
    public GameObject transiciones_obj;

    public bool social;
    public bool shop;
    public GameObject pantalla_social;
    public GameObject pantalla_shop;
    public Image arcade_mode_btn;

    void Start ()
    {
        global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
        admob = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<AdmobBasicScript>();

        if (admob)
        {
            admob.HideBanner();
        }
    }
	
	void Update ()
    {
        if (social == true)
        {
            pantalla_social.SetActive(true);
        }
        else
        {
            pantalla_social.SetActive(false);
        }

        if (shop == true)
        {
            pantalla_shop.SetActive(true);
        }
        else
        {
            pantalla_shop.SetActive(false);
        }


        if (global_manager)
        {
            // The arcade button is drawn at half alpha while game_progress is below 6, matching
            // the check in GoArcade.
            if (global_manager.game_progress < 6)
            {
                arcade_mode_btn.color = new Color(1f, 1f, 1f, 0.5f);
            }

        }
    }

    /// <summary>
    /// Both branches turn story mode on, which makes GlobalManager reload saved stats each frame;
    /// with no progress the player goes to CutScene01, otherwise to Story-Main.
    /// </summary>
    public void StartStory()
    {
        if (global_manager && !social && !shop)
        {
            if (global_manager.game_progress > 0)
            {
                global_manager.game_story = true;
                transiciones_obj.SetActive(true);
                transiciones_script.transicion_activa = false;
                transiciones_script.nombre_next_level = "Story-Main";
                global_manager.sonido_btn.Play();
            }
            else
            {
                global_manager.game_story = true;
                transiciones_obj.SetActive(true);
                transiciones_script.transicion_activa = false;
                transiciones_script.nombre_next_level = "CutScene01";
                global_manager.sonido_btn.Play();
            }
        }
    }

    /// <summary>
    /// Opening is unguarded, so opening one screen while the other is open shows both.
    /// </summary>
    public void OpenSocial()
    {
        social = true;

        global_manager.sonido_btn.Play();
    }

    public void OpenShop()
    {
        shop = true;

        global_manager.sonido_btn.Play();
    }

    public void BtnRanking()
    {
        // When the player is not signed in, the press only starts sign-in and the leaderboard
        // opens on a later press; the cast needs Google Play Games to be the active social
        // platform.
        if (Social.localUser.authenticated)
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ARCADE_ID");
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {

            });
        }
    }

    public void BtnMedallas()
    {
        if (Social.localUser.authenticated)
        {
            Social.Active.ShowAchievementsUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {

            });
        }
    }

    public void GoArcade()
    {
        if (!social && !shop)
        {
            if (global_manager.game_progress >= 6)
            {
                transiciones_obj.SetActive(true);
                transiciones_script.transicion_activa = false;
                transiciones_script.nombre_next_level = "LoadingScreen";
                global_manager.sonido_btn.Play();
            }
        }
    }

    /// <summary>
    /// Opens an external page in the browser and plays the click sound.
    /// </summary>
    public void MoreGames()
    {
        if (!social && !shop)
        {
            Application.OpenURL("https://studio-games.example/more-games");
            global_manager.sonido_btn.Play();
        }
    }
    public void GotoFB()
    {
        if (!social && !shop)
        {
        	Application.OpenURL("https://studio-social.example/page");
            global_manager.sonido_btn.Play();
        }
    }

    public void ExitGame()
    {
        if (!social && !shop)
        {
            Application.Quit();
        }
    }
}
