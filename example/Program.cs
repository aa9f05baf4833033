// The start: plays the engine's part for one arcade run. It builds the objects that the scripts
// look up, runs frames, taps the hero, sends the katana's overlaps and the enemies' touches, and
// prints what the scripts hold.
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        // The persistent object, as the menus leave it.
        GlobalManager global_manager = Add<GlobalManager>("GlobalManager", "GlobalManager");
        // The persistent object needs its button sound source and the two service scripts on it
        // before the first frame runs their Start methods.
        global_manager.sonido_btn = global_manager.gameObject.AddComponent<AudioSource>();
        global_manager.gameObject.AddComponent<AdmobBasicScript>();
        global_manager.gameObject.AddComponent<PlayGamesScript>();
        Host.Frame();
        SceneManager.LoadScene("Arcade-Level");
        Host.Frame();

        GameManager game_manager = Add<GameManager>("GameManager", "GameManager");
        // Both chained assignments start the hero at full health and mana.
        game_manager.max_hp = game_manager.cur_hp = 10;
        game_manager.max_mana = game_manager.cur_mana = 10;
        game_manager.cur_attack = 2;
        // The per-second print reads exp_p_level[player_level], so player_level must stay below
        // this array's length of 8.
        game_manager.exp_p_level = new[] { 2, 4, 6, 8, 10, 12, 14, 16 };
        game_manager.mana_bar = Add<Image>("ManaBar");
        game_manager.hp_bar = Add<Image>("HpBar");
        game_manager.exp_bar = Add<Image>("ExpBar");
        game_manager.score_txt = Add<Text>("Score");
        game_manager.level_txt = Add<Text>("Level");
        game_manager.text_dificultad = Add<Text>("Difficulty");
        game_manager.mana_text = Add<Text>("ManaPotions");
        game_manager.hp_text = Add<Text>("HpPotions");
        game_manager.Actual_score = Add<Text>("EndScore");
        game_manager.Max_Score_end = Add<Text>("EndBest");
        game_manager.panel_juego = new GameObject("PanelJuego");
        // The loop below runs until the game-over or the no-lives panel is switched on, so both
        // start hidden.
        game_manager.panel_gameover = Hidden("PanelGameOver");
        game_manager.panel_nolifes = Hidden("PanelNoLifes");
        game_manager.panel_pause = Hidden("PanelPause");
        game_manager.boton_pts_extra = Hidden("ExtraPointsButton");
        game_manager.transiciones_script = Add<Transiciones>("Fade");
        game_manager.transiciones_script.transicion_image = game_manager.transiciones_script.gameObject.AddComponent<Image>();
        game_manager.transiciones_obj = game_manager.transiciones_script.gameObject;

        PlayerBehaviour hero = Add<PlayerBehaviour>("Player", "Player");
        hero.anim_player = hero.gameObject.AddComponent<Animator>();
        hero.samurai_grunt = hero.gameObject.AddComponent<AudioSource>();
        hero.samurai_dolor = hero.gameObject.AddComponent<AudioSource>();
        hero.ataque1_sangre = hero.gameObject.AddComponent<AudioSource>();
        // The katana is never moved; it only exists to be handed to a foe's OnTriggerEnter2D as
        // the collider that struck it.
        Collider2D katana = Add<Collider2D>("Katana", "Katana");
        Collider2D borde = Add<Collider2D>("Borde", "Borde");
        // Add<Transform> returns the transform every GameObject already has, so these lines only
        // place the named points.
        Add<Transform>("Exp-Bar", "Exp-Bar").position = new Vector3(-4, 6, 0);
        Add<Transform>("ManaPoint", "ManaPoint").position = new Vector3(-6, 5, 0);
        Add<Transform>("HpPoint", "HpPoint").position = new Vector3(-5, 5, 0);

        // The enemy prefab and what it drops.
        GameObject enemy = Host.Prefab("Enemy");
        enemy.tag = "Enemy";
        EnemyScript enemy_script = enemy.AddComponent<EnemyScript>();
        enemy_script.rb_enemy = enemy.AddComponent<Rigidbody2D>();
        enemy_script.enemy_col = enemy.AddComponent<Collider2D>();
        enemy_script.enemy_anim = enemy.AddComponent<Animator>();
        enemy_script.poder_ataque = 8;
        DamageMostrador damage_popup = Prefab<DamageMostrador>("DamagePopup");
        damage_popup.damage_text = damage_popup.gameObject.AddComponent<Text>();
        damage_popup.rb_text = damage_popup.gameObject.AddComponent<Rigidbody2D>();
        enemy_script.damage_popup = damage_popup.gameObject;
        OrbsBehaviour exp_orb = Prefab<OrbsBehaviour>("ExpOrb");
        exp_orb.gameObject.tag = "Exp";
        exp_orb.speed = 10;
        exp_orb.orb_rb = exp_orb.gameObject.AddComponent<Rigidbody2D>();
        ExpMostrador exp_popup = Prefab<ExpMostrador>("ExpPopup");
        exp_popup.exp_text = exp_popup.gameObject.AddComponent<Text>();
        exp_popup.rb_text = exp_popup.gameObject.AddComponent<Rigidbody2D>();
        exp_orb.exp_text = exp_popup.gameObject;
        enemy_script.exp_drop = exp_orb.gameObject;
        enemy_script.sangre_drop = Host.Prefab("Blood");
        // Index 0 is the mana orb and index 1 the hp orb.
        enemy_script.reward_drop = new[] { ItemOrb(0), ItemOrb(1) };

        InstanciadorEnemigosV2 spawner = Add<InstanciadorEnemigosV2>("EnemySpawner");
        // The spawner sits at x 12, right of the hero, and the enemy border is at x -10 behind
        // him.
        spawner.transform.position = new Vector3(12, 0, 0);
        spawner.enemigos = new[] { enemy };
        InstanciadorMinions minions = Add<InstanciadorMinions>("Minions", "Minions");
        minions.transform.position = new Vector3(-9, 0, 0);
        MinionScript minion = Prefab<MinionScript>("Minion");
        minion.gameObject.tag = "Minion";
        minion.rb_miniom = minion.gameObject.AddComponent<Rigidbody2D>();
        minions.minion_prefab = minion.gameObject;

        GameObject struck = null;
        float next_line = 0;
        while (!game_manager.panel_gameover.activeSelf && !game_manager.panel_nolifes.activeSelf)
        {
            Host.Frame();
            if (!hero.atacando)
            {
                // Clearing the last foe struck once an attack is over lets the next attack hit
                // that foe again.
                struck = null;
            }
            foreach (GameObject foe in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                // Reach is a gap between -0.5 and 2.5. With the hero at x 0, a foe at 2 is in
                // reach and a foe at 3 is not.
                float gap = foe.transform.position.x - hero.transform.position.x;
                if (gap < 2.5f && gap > -0.5f)
                {
                    // In reach: tap, and while the hero attacks the katana crosses the enemy once.
                    if (!hero.atacando)
                    {
                        hero.gameObject.SendMessage("OnMouseDown");
                    }
                    // atacando is read again right after the tap, so if the tap starts an attack
                    // the katana reaches this foe on the same pass.
                    if (hero.atacando && struck != foe)
                    {
                        struck = foe;
                        foe.SendMessage("OnTriggerEnter2D", katana);
                    }
                }
                // The tag is checked again because the hit just above may have retagged the foe
                // after the array was taken. The touch is sent on every frame the foe stays within
                // 0.5 with a solid collider.
                if (gap <= 0.5f && foe.tag == "Enemy" && !foe.GetComponent<Collider2D>().isTrigger)
                {
                    // Each side gets a Collision2D that names the other object.
                    hero.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(foe));
                    foe.SendMessage("OnCollisionEnter2D", new Collision2D(hero.gameObject));
                }
            }
            // The border lies behind the hero for enemies, and ahead of him for minions.
            foreach (string tag in new[] { "Enemy", "DeadEnemy", "Minion" })
            {
                foreach (GameObject passing in GameObject.FindGameObjectsWithTag(tag))
                {
                    // Only active objects are found, so inactive ones never reach the border.
                    if (tag == "Minion" ? passing.transform.position.x > 14 : passing.transform.position.x < -10)
                    {
                        passing.SendMessage("OnTriggerEnter2D", borde);
                    }
                }
            }
            // next_line starts at 0 and rises by 1, so one line prints per second of game time. At
            // a time scale of 1 that is every 60 frames.
            if (Time.time >= next_line)
            {
                next_line += 1;
                Console.WriteLine("t {0,3:0}s  score {1,5}  level {2}  exp {3,4:0.0}/{4}  hp {5,5:0.00}  mana {6,5:0.00}  enemies {7}",
                    Time.time, game_manager.cur_score, game_manager.player_level, game_manager.cur_exp_player,
                    game_manager.exp_p_level[game_manager.player_level], game_manager.cur_hp, game_manager.cur_mana,
                    GameObject.FindGameObjectsWithTag("Enemy").Length);
            }
        }

        // Either panel ends the loop, and the line reports which one did.
        Console.WriteLine("The hero died at {0:0.0}s. Game-over panel shown: {1}; no-lives panel shown: {2}; lives {3}",
            Time.time, game_manager.panel_gameover.activeSelf, game_manager.panel_nolifes.activeSelf, game_manager.vidas_restantes);
        Console.WriteLine("Score {0}, stored best {1}, extra points {2}", game_manager.Actual_score.text,
            game_manager.Max_Score_end.text, game_manager.extra_points);
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ARCADE_ID");

        Console.WriteLine("Restart pressed.");
        // Frames run until the active scene's name changes from "Arcade-Level". That happens only
        // at the end of a frame after some code calls LoadScene.
        game_manager.RestartGame();
        while (SceneManager.GetActiveScene().name == "Arcade-Level")
        {
            Host.Frame();
        }
        // global_manager can only be read here if its own code kept it through the load. GetInt
        // gives 0 when "ArcadeMS" was never saved.
        Console.WriteLine("Loaded scene: {0}; lives left {1}; saved best {2}", SceneManager.GetActiveScene().name,
            global_manager.cur_lives, PlayerPrefs.GetInt("ArcadeMS"));
    }

    /// <summary>
    /// The new object is active and in the scene, so Host.Frame runs its scripts and
    /// FindGameObjectsWithTag can return it. The existing component is returned if the object
    /// already has a T, which only happens for Transform.
    /// </summary>
    static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        return obj.GetComponent<T>() ?? obj.AddComponent<T>();
    }

    /// <summary>
    /// The component goes on an out-of-scene object, so it stays idle until Instantiate copies it.
    /// </summary>
    static T Prefab<T>(string name) where T : Component, new()
    {
        return Host.Prefab(name).AddComponent<T>();
    }

    /// <summary>
    /// An inactive object gets no Start or Update and is skipped by FindGameObjectsWithTag until
    /// SetActive(true).
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    // A reward orb that flies to the mana point (0) or the hp point (1).
    static GameObject ItemOrb(int item_code)
    {
        // The prefab is named ItemOrb0 or ItemOrb1 after its code.
        OrbsItemBehaviour orb = Prefab<OrbsItemBehaviour>("ItemOrb" + item_code);
        orb.item_code = item_code;
        orb.speed = 10;
        orb.orb_rb = orb.gameObject.AddComponent<Rigidbody2D>();
        return orb.gameObject;
    }
}
