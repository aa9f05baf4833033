/*
 * Runs a minion that walks left, trades hits with the player and drops loot when killed. Player
 * contact starts a 0.4-second attack animation and damages the player via GameManager.CalcularDMG.
 * A Katana trigger shows a damage popup, sets enemy_hitted and applies scaled damage that either
 * knocks the minion back or kills it. Update turns the retroceder and atacando flags into movement
 * and animator bools, and plays Die or Win when the mission completes or the player's hp runs out.
 * A "Borde" trigger destroys the minion.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public float speed = 5f, poder_ataque = 2f, poder_defensa = 1f, puntos_vida = 1f, vel_retro = 0.35f;
    public GameManager game_manager;
    public InstanciadorMinions instanciador_minions;
    public Rigidbody2D rb_enemy;
    public Collider2D enemy_col;
    public Animator enemy_anim;
    public GameObject sangre_drop, exp_drop;
    public GameObject[] reward_drop;
    public bool retroceder, atacando;
    private float timer_attack, timer;

    public GameObject damage_popup;

    private void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        instanciador_minions = GameObject.FindGameObjectWithTag("Minions").GetComponent<InstanciadorMinions>();
    }

    // Update is called once per frame
    void Update()
    {
        if (game_manager)
        {
            // Knockback takes priority: while retroceder is set, the walk, mission and hp checks
            // are all skipped.
            if (retroceder == false)
            {
                timer = 0;
                enemy_anim.SetBool("Hurt", false);
                if (game_manager.cur_hp > 0)
                {
                    if (game_manager.mision_completed == false)
                    {
                        rb_enemy.velocity = Vector2.left * speed;
                    }
                    else
                    {
                        // With the mission complete, every minion stops, becomes a trigger and
                        // plays Die, without any score or drops.
                        rb_enemy.velocity = Vector2.left * 0;
                        enemy_col.isTrigger = true;
                        enemy_anim.SetBool("Die", true);
                    }

                }
                else
                {
                    rb_enemy.velocity = Vector2.left * 0;
                    enemy_anim.SetBool("Win", true);
                }
            }
            else
            {
                timer += Time.deltaTime;
                enemy_anim.SetBool("Hurt", true);
                // Translate moves vel_retro units per frame in local space, not per second, so the
                // recoil distance depends on frame rate. At 60 fps and 0.35 units, that is about
                // 25 units over 1.2 seconds.
                transform.Translate(Vector3.right * vel_retro);
                if (timer >= 1.2f)
                {
                    // timer resets only in the walking branch, so a new hit during knockback does
                    // not restart it, and knockback ends 1.2 seconds after it began.
                    retroceder = false;
                }
            }

            if (atacando == false)
            {
                timer_attack = 0f;
                enemy_anim.SetBool("Attack1", false);
            }
            else
            {
                timer_attack += Time.deltaTime;
                enemy_anim.SetBool("Attack1", true);

                if (timer_attack >= 0.4f)
                {
                    atacando = false;
                }
            }

        }
    }

    /// <summary>
    /// Sets the per-frame knockback distance used by any later knockback.
    /// </summary>
    public void VelRetoceso(float retroceso)
    {
        vel_retro = retroceso;
    }

    /// <summary>
    /// Example: with puntos_vida 1 and attack_damage 0.5 on the normal attack, the first hit leaves
    /// 0.5 and knocks the minion back. The second leaves 0, which is not above 0, so the minion
    /// dies.
    /// </summary>
    private void CalcularDmg(float player_attack)
    {
        //calculando daño del enemigo

        if (game_manager.cur_attack == 0)
        {
            puntos_vida -= player_attack;
        }

        if (game_manager.cur_attack == 1)
        {
            puntos_vida -= player_attack * 1.5f;
        }

        if (game_manager.cur_attack == 2)
        {
            puntos_vida -= (player_attack * 3f);
        }

        // A hit it survives starts knockback. A lethal hit runs the death branch instead, once.
        if (puntos_vida > 0)
        {
            retroceder = true;
        }
        else if (this.gameObject.tag != "DeadEnemy")
        {
            Vector3 reward1Position = new Vector3(transform.position.x + 1.5f, transform.position.y, transform.position.z);
            enemy_col.isTrigger = true;

            enemy_anim.SetBool("Die", true);

            // The dead minion keeps walking left in Update at this reduced speed, so 5 becomes
            // about 4.17.
            speed = speed / 1.2f;

            game_manager.cur_score += 100;

            Instantiate(exp_drop, transform.position, transform.rotation);
            Instantiate(sangre_drop, transform.position, transform.rotation);
            Instantiate(reward_drop[Random.Range(0, reward_drop.Length)], reward1Position, transform.rotation);

            this.gameObject.tag = "DeadEnemy";
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        //colision con el jugador
        if (other.gameObject.tag == "Player")
        {
            // The collider becomes a trigger on first contact, so the minion passes through the
            // player after one hit, and later contacts arrive through OnTriggerEnter2D.
            enemy_col.isTrigger = true;
            atacando = true;
            game_manager.CalcularDMG(poder_ataque);

        }
    }

    //colision con la katana del player

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Katana")
        {
            game_manager.enemy_hitted = true;

            // The popup is spawned before damage is applied, and DamageMostrador works out its own
            // number from the GameManager.
            Instantiate(damage_popup, transform.position, transform.rotation);

            CalcularDmg(game_manager.attack_damage);
        }

        if (other.gameObject.tag == "Borde")
        {
            // Only a minion still tagged "Enemy", not one retagged "DeadEnemy", credits one more
            // spawn to cantidad_instanciar before being destroyed.
            if(this.gameObject.tag == "Enemy")
            {
                instanciador_minions.cantidad_instanciar++;
            }
            Destroy(this.gameObject);
        }

    }

}
