/*
 * Runs the story level-select screen: it shows an ad banner on entry and hides it on leaving,
 * locks levels by saved progress, and passes the chosen scene name to the transition object.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GlobalManager global_manager;
    public AdmobBasicScript admob;
    public Transiciones transiciones_script;
    public GameObject transiciones_obj;
    public GameObject[] candados;

    void Start()
    {
        global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
        admob = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<AdmobBasicScript>();

        if (admob)
        {
            admob.ShowBanner();
        }
    }
	
	void Update ()
    {
        if (global_manager)
		{

			for (int i = 0; i < candados.Length; i++)
			{
				// Padlock i is hidden when i <= game_progress - 2. Example: progress 3 unlocks
				// padlocks 0 and 1, while progress 0 or 1 keeps all locked.
				if (i <= global_manager.game_progress - 2)
				{
					candados[i].SetActive(false);
				}
				else
				{
					candados[i].SetActive(true);
				}
			}
		}
	}

    public void ChangeLevel(string name_level)
    {
        if (admob)
        {
            admob.HideBanner();
        }

        transiciones_obj.SetActive(true);
        transiciones_script.transicion_activa = false;

        transiciones_script.nombre_next_level = name_level;
    }

    /// <summary>
    /// Resets GlobalManager to the same fresh-run values as GameManager's reset, without touching
    /// the arcade best, then heads to the main menu.
    /// </summary>
    public void BackToMain()
    {
        if (admob)
        {
            admob.HideBanner();
        }

        global_manager.pts_exp = 0;
        global_manager.player_level = 0;
        global_manager.extra_points = 0;
        global_manager.puntos_ataque = 0;
        global_manager.puntos_defensa = 0;
        global_manager.puntos_Hp = 0;
        global_manager.puntos_mana = 0;
        global_manager.HP_pots = 1;
        global_manager.Mana_pots = 1;

        global_manager.cur_lives = 3;
        global_manager.game_story = false;

        transiciones_obj.SetActive(true);
        transiciones_script.transicion_activa = false;

        transiciones_script.nombre_next_level = "MainMenu";
    }
}
