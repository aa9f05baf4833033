/*
 * Holds progress that carries across scene loads. On Start it loads saved story progress and the
 * arcade best from PlayerPrefs, and each frame it keeps its object alive through scene changes.
 * While story mode is on, it re-reads saved level, experience and stat points every frame, so
 * those fields mirror the last save rather than in-memory edits.
 */
using UnityEngine;

public class GlobalManager : MonoBehaviour
{
    public bool game_story;
    public int game_progress;
    public int HP_pots = 1;
    public int Mana_pots = 1;
    public float pts_exp;
    public int player_level;
    public int extra_points;
    public float puntos_ataque;
    public float puntos_defensa;
    public float puntos_Hp;
    public float puntos_mana;
    public int cur_lives = 3;
    public int ArcadeMaxScore;
    public AudioSource sonido_btn;

    void Start () {

        if (PlayerPrefs.HasKey("GameProgress"))
        {
            game_progress = PlayerPrefs.GetInt("GameProgress");
        }

        if (PlayerPrefs.HasKey("ArcadeMS"))
        {
            ArcadeMaxScore = PlayerPrefs.GetInt("ArcadeMS");
        }
    }
	
	void Update () {

        DontDestroyOnLoad(gameObject);

        if(game_story == true)
        {
            // Reloads only once a save exists; Pts_EXP being present is taken to mean the other
            // six keys were saved with it.
            if (PlayerPrefs.HasKey("Pts_EXP"))
            {
                pts_exp = PlayerPrefs.GetFloat("Pts_EXP");
                player_level = PlayerPrefs.GetInt("Player_level");
                extra_points = PlayerPrefs.GetInt("ExtraPts");
                puntos_ataque = PlayerPrefs.GetFloat("AP");
                puntos_defensa = PlayerPrefs.GetFloat("DEF");
                puntos_Hp = PlayerPrefs.GetFloat("HP");
                puntos_mana = PlayerPrefs.GetFloat("MANA");
            }
        }
    }
}
