/*
 * Runs the in-level player state for story and arcade play. On Start it copies stats, potions and
 * lives from the GlobalManager found by tag. Each frame it derives max HP, max mana and attack
 * damage from the spent points, refreshes the HUD, handles level-ups and mana regeneration, and
 * handles defeat once. Spawners, minions, objects and orbs read cur_hp and mision_completed from
 * here and add experience to cur_exp_player. Button handlers use potions, pause, and leave the
 * level; leaving writes stats back to GlobalManager or PlayerPrefs and sets a scene name on the
 * transition object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GlobalManager global_manager;
    public AdmobBasicScript admob;
    public PlayerBehaviour player_script;
    public Transiciones transiciones_script;
    public GameObject transiciones_obj;

    public int cur_attack;
    public int player_level;
    /// <summary>
    /// Experience needed for the current level; it is overwritten each frame from exp_p_level while
    /// GlobalManager is present, so the initial 5 only matters before that.
    /// </summary>
    float max_exp_p_level = 5;

    public float max_mana;
    public float cur_mana;
    public float max_hp;
    public float cur_hp;
    public float cur_exp_player;
    /// <summary>
    /// Experience threshold per level, indexed by player_level; it needs an entry for each level
    /// the player reaches.
    /// </summary>
    public int[] exp_p_level;

    /// <summary>
    /// Lives left, copied from GlobalManager on Start; here it is only read to choose between the
    /// game-over and no-lives panels.
    /// </summary>
    public int vidas_restantes;

    public float Puntos_salud;
    public float Puntos_inteligencia;
    public float attack_damage = 1;
    public float puntos_ataque;
    public float puntos_defensa;
    public Image mana_bar;
    public Image hp_bar;
    public Image exp_bar;

    /// <summary>
    /// Random mask for _cur_score, redrawn on every write of cur_score.
    /// </summary>
    int key;
    int _cur_score;
    public Text score_txt;
    public Text level_txt;

    public int dificultad;
    public Text text_dificultad;
    public bool enemy_hitted;

    public Text mana_text;
    public Text hp_text;

    public int mana_potion = 1;
    public int hp_potion = 1;
    public int extra_points;

    public Text Actual_score;
    public Text Max_Score_end;

    public GameObject panel_juego;
    public GameObject panel_gameover;
    public GameObject panel_nolifes;
    public GameObject boton_pts_extra;
    public GameObject panel_pause;

    public bool mision_completed;
    /// <summary>
    /// Set the first time defeat is handled, so the ad, score reports and panels fire only once.
    /// </summary>
    bool derrota_mostrada;

    /// <summary>
    /// The score is held XORed with a fresh random key and unmasked on read. Example: setting 100
    /// with key 5 stores 97, and reading gives 97 ^ 5 = 100.
    /// </summary>
    public int cur_score
    {
        get { return _cur_score ^ key; }
        set { key = Random.Range(0, int.MaxValue); _cur_score = value ^ key; }
    }

    void Start()
    {
        // GlobalManager and the ad component are taken from the same tagged object; if no object
        // carries the tag, the lookup returns null and the GetComponent call throws.
        global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
        admob = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<AdmobBasicScript>();
        player_script = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBehaviour>();

        // Restores carried-over progress; without GlobalManager the inspector values stand.
        if (global_manager)
        {
            player_level = global_manager.player_level;
            cur_exp_player = global_manager.pts_exp;
            extra_points = global_manager.extra_points;
            vidas_restantes = global_manager.cur_lives;
            puntos_ataque = global_manager.puntos_ataque;
            puntos_defensa = global_manager.puntos_defensa;
            Puntos_salud = global_manager.puntos_Hp;
            Puntos_inteligencia = global_manager.puntos_mana;
            hp_potion = global_manager.HP_pots;
            mana_potion = global_manager.Mana_pots;
            vidas_restantes = global_manager.cur_lives;
        }

    }
    void Update()
    {
        // Derived stats are recomputed every frame from the point fields, so spent points take
        // effect on the next frame. Example: puntos_ataque 10 gives attack_damage 1 + 10 × 0.17427
        // = 2.7427.
        if (attack_damage > 0)
        {
            float division = 0.17427f;
            attack_damage = 1 + (puntos_ataque * division);
        }

        // With zero points the current max_hp is kept; otherwise it is 10 plus 0.025 per point, so
        // 40 points give 11.
        if(Puntos_salud > 0)
        {
            float division_hp = 0.025f;
            max_hp = 10f + (Puntos_salud * division_hp);
        }

        // Same rule for mana: 40 points give max_mana 11.
        if(Puntos_inteligencia > 0)
        {
            float division_mp = 0.025f;
            max_mana = 10f + (Puntos_inteligencia * division_mp);
        }

        if (global_manager)
        {
            Actual_score.text = cur_score.ToString();
            Max_Score_end.text = global_manager.ArcadeMaxScore.ToString();
            //BARRAS
            mana_bar.fillAmount = cur_mana / max_mana;
            // Fill fractions need nonzero max_hp and max_mana, or the fill becomes NaN or
            // infinite.
            hp_bar.fillAmount = cur_hp / max_hp;

            score_txt.text = cur_score.ToString();
            level_txt.text = "Nvl: " + player_level.ToString();

            mana_text.text = mana_potion.ToString();
            hp_text.text = hp_potion.ToString();

            // Reading index player_level throws if exp_p_level is too short.
            max_exp_p_level = exp_p_level[player_level];
            exp_bar.fillAmount = cur_exp_player / max_exp_p_level;

            text_dificultad.text = "Dificultad : x " + dificultad.ToString();

            // Story mode forces the score to zero every frame.
            if (global_manager.game_story)
            {
                cur_score = 0;
            }

            // A level-up consumes only the old level's threshold and returns, which skips
            // regeneration and the defeat checks for that frame; leftover experience can trigger
            // another level-up on the next frame. Example: 7 exp at threshold 5 gives one more
            // level, one extra point and 2 exp.
            if (cur_exp_player >= max_exp_p_level)
            {
                player_level += 1;
                extra_points += 1;
                cur_exp_player = cur_exp_player - exp_p_level[player_level - 1];
                return;
            }
            else
            {
                // Mana regenerates one point per second of scaled time while the player is alive,
                // so it stops when timeScale is 0.
                if (cur_hp > 0)
                {
                    cur_mana += Time.deltaTime;
                }

                // Keeps mana within 0..max_mana; potion overshoot is trimmed here.
                if (cur_mana >= max_mana)
                {
                    cur_mana = max_mana;
                }
                if (cur_mana <= 0)
                {
                    cur_mana = 0;
                }

                // HP is clamped only at the top, so damage can push it below zero until the defeat
                // branch sets it to 0.
                if (cur_hp >= max_hp)
                {
                    cur_hp = max_hp;
                }
                // Runs once, on the first frame with hp at or below zero.
                if (cur_hp <= 0 && global_manager.game_story == false && !derrota_mostrada)
                {
                    derrota_mostrada = true;
                    cur_hp = 0;
                    admob.ShowInterstitial();

                    // The leaderboard score is sent only when it beats the stored best; the
                    // callback result is ignored.
                    if(cur_score > global_manager.ArcadeMaxScore)
                    {
                        Social.ReportScore(cur_score, "LEADERBOARD_ARCADE_ID", (bool success) =>
                        {
                            
                        });
                    }

                    // Each threshold is checked on its own, so a score of 4500 reports the 1000,
                    // 2000 and 4000 achievements at full progress.
                    if (cur_score >= 1000)
                    {
                        Social.ReportProgress("ACHIEVEMENT_SCORE_1000_ID", 100, (bool success) =>
                        {
                            
                        });
                    }
                    if (cur_score >= 2000)
                    {
                        Social.ReportProgress("ACHIEVEMENT_SCORE_2000_ID", 100, (bool success) =>
                        {
                            
                        });
                    }
                    if (cur_score >= 4000)
                    {
                        Social.ReportProgress("ACHIEVEMENT_SCORE_4000_ID", 100, (bool success) =>
                        {
                            
                        });
                    }
                    if (cur_score >= 6000)
                    {
                        Social.ReportProgress("ACHIEVEMENT_SCORE_6000_ID", 100, (bool success) =>
                        {
                            
                        });
                    }
                    if (cur_score >= 8000)
                    {
                        Social.ReportProgress("ACHIEVEMENT_SCORE_8000_ID", 100, (bool success) =>
                        {
                            
                        });
                    }
                    if (cur_score >= 12000)
                    {
                        Social.ReportProgress("ACHIEVEMENT_SCORE_12000_ID", 100, (bool success) =>
                        {
                            
                        });
                    }


                    // More than one life shows the game-over panel, exactly one shows the no-lives
                    // panel, and zero or fewer shows neither.
                    if (vidas_restantes >1)
                    {
                        GameOver();
                    }

                    if (vidas_restantes == 1)
                    {
                        NoLifes();
                    }

                }

                // Story defeat shows the game-over panel whatever the life count.
                if (cur_hp <= 0 && global_manager.game_story == true && !derrota_mostrada)
                {
                    derrota_mostrada = true;
                    admob.ShowInterstitial();
                    cur_hp = 0;
                    GameOver();
                }
            }

            // The extra-points button follows extra_points every frame.
            if (extra_points > 0)
            {
                boton_pts_extra.SetActive(true);
            }
            else
            {
                boton_pts_extra.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Damage is a quarter of how far the enemy attack exceeds defense, with a floor of 0.25 per
    /// hit. Example: attack 5 against defense 2 costs 0.75 HP, and attack 2 against defense 5 costs
    /// 0.25.
    /// </summary>
    public void CalcularDMG(float ataque_enemy)
    {
        float diferencia = ataque_enemy - puntos_defensa;
        if (diferencia > 0)
        {
            cur_hp -= (diferencia * 0.25f);
        }
        if (diferencia <= 0)
        {
            cur_hp -= 0.25f;
        }
    }

    /// <summary>
    /// Restores 25% of max mana per potion, only while alive, unfinished, holding a potion and
    /// below max; Update trims any overflow. Example: max 10 at 9 gives 11.5, then 10.
    /// </summary>
    public void UsarMana()
    {
        if (mision_completed == false)
        {
            if (cur_hp > 0 && mana_potion > 0 && cur_mana < max_mana)
            {
                cur_mana += max_mana * 0.25f;
                mana_potion--;
            }
        }
    }

    /// <summary>
    /// Same rule for HP: 25% of max_hp, trimmed to max_hp by Update.
    /// </summary>
    public void UsarHPpot()
    {
        if (mision_completed == false)
        {
            if (cur_hp > 0 && hp_potion > 0 && cur_hp < max_hp)
            {
                cur_hp += max_hp * 0.25f;
                hp_potion--;
            }
        }
    }

    void GameOver()
    {
        panel_juego.SetActive(false);
        panel_gameover.SetActive(true);

    }

    /// <summary>
    /// Setting timeScale to 0 also stops mana regeneration and the deltaTime timers; ClosePause
    /// restores 1 without checking mision_completed.
    /// </summary>
    public void PauseGame()
    {
        if (mision_completed == false)
        {
            Time.timeScale = 0f;
            panel_juego.SetActive(false);
            panel_pause.SetActive(true);
        }
    }
    public void ClosePause()
    {
        Time.timeScale = 1f;
        panel_juego.SetActive(true);
        panel_pause.SetActive(false);
    }

    void NoLifes()
    {
        panel_juego.SetActive(false);
        panel_nolifes.SetActive(true);
    }

    /// <summary>
    /// Copies progress back to GlobalManager before the scene change, so the next GameManager reads
    /// it on Start. Lives are not copied from vidas_restantes; arcade mode saves a new best under
    /// ArcadeMS and then spends one of GlobalManager's cur_lives. Story mode saves to PlayerPrefs
    /// and reloads the current scene instead.
    /// </summary>
    public void RestartGame()
    {
        if (global_manager)
        {
            global_manager.pts_exp = cur_exp_player;
            global_manager.player_level = player_level;
            global_manager.extra_points = extra_points;
            global_manager.puntos_ataque = puntos_ataque;
            global_manager.puntos_defensa = puntos_defensa;
            global_manager.puntos_Hp = Puntos_salud;
            global_manager.puntos_mana = Puntos_inteligencia;
            global_manager.HP_pots = hp_potion;
            global_manager.Mana_pots = mana_potion;

            // Enables the transition object, clears transicion_activa and sets the target scene
            // name; every exit here repeats these three steps.
            transiciones_obj.SetActive(true);
            transiciones_script.transicion_activa = false;

            if (global_manager.game_story == false)
            {
                if(cur_score > global_manager.ArcadeMaxScore)
                {
                    global_manager.ArcadeMaxScore = cur_score;
                    PlayerPrefs.SetInt("ArcadeMS", cur_score);
                }

                global_manager.cur_lives -= 1;
                transiciones_script.nombre_next_level = "LoadingScreen";
            }
            else
            {
                GuardarTodo();
                transiciones_script.nombre_next_level = SceneManager.GetActiveScene().name;
            }
        }
    }

    /// <summary>
    /// Stores a new arcade best, then returns GlobalManager to a fresh run: zero stats and points,
    /// one potion of each kind, three lives and story off. It does not null-check global_manager;
    /// its callers do.
    /// </summary>
    public void RestearGlobal()
    {
        if (global_manager.game_story == false)
        {
            if(cur_score > global_manager.ArcadeMaxScore)
            {
                global_manager.ArcadeMaxScore = cur_score;
                PlayerPrefs.SetInt("ArcadeMS", cur_score);
            }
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
    }

    public void SalirJuego()
    {
        if (global_manager)
        {
            RestearGlobal();

            transiciones_obj.SetActive(true);
            transiciones_script.transicion_activa = false;
            transiciones_script.nombre_next_level = "MainMenu";
        }
    }

    /// <summary>
    /// Saves before the reset; GuardarTodo reads this component's own fields, so the saved stats
    /// are not the zeroed globals.
    /// </summary>
    public void SalirMision()
    {
        if (global_manager)
        {
            GuardarTodo();
            RestearGlobal();

            transiciones_obj.SetActive(true);
            transiciones_script.transicion_activa = false;
            transiciones_script.nombre_next_level = "MainMenu";
        }
    }

    /// <summary>
    /// Writes story progress and stats to PlayerPrefs, which GlobalManager reloads every frame
    /// while game_story is set; potions and lives are not written.
    /// </summary>
    void GuardarTodo()
    {
        if (global_manager)
        {
            PlayerPrefs.SetInt("GameProgress", global_manager.game_progress);

            PlayerPrefs.SetFloat("Pts_EXP", cur_exp_player);
            PlayerPrefs.SetInt("Player_level", player_level);
            PlayerPrefs.SetInt("ExtraPts", extra_points);
            PlayerPrefs.SetFloat("AP", puntos_ataque);
            PlayerPrefs.SetFloat("DEF", puntos_defensa);
            PlayerPrefs.SetFloat("HP", Puntos_salud);
            PlayerPrefs.SetFloat("MANA", Puntos_inteligencia);
        }
    }
}
