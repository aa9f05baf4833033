/*
 * Drives a boss that walks left and reacts to contact. Touching the Player starts a half-second
 * lunge and damages the player through GameManager.CalcularDMG. A Katana trigger starts a
 * half-second recoil and subtracts health scaled by the current attack type. Update turns these
 * flags into velocity and animator bools each frame. At zero health the boss stops, spawns an
 * experience drop and one random reward, and retags itself "DeadEnemy"; when the player's hp runs
 * out it switches to its win pose.
 */
using UnityEngine;

public class Boss3Behaviour : MonoBehaviour
{
    [HideInInspector]
    public GameManager game_manager;
    public Rigidbody2D rb_boss3;
    public Collider2D boss_collider;
    public Animator boss3_anim;

    public float poder_ataque = 100f;
    public float poder_defensa = 65f;
    public float puntos_vida = 200f;
    public float speed = 5f;

    public bool win;
    public bool die;
    public bool atacando;
    public bool danado;
    private float anim_timer;
    public GameObject exp_drop;
    public GameObject[] reward_drop;

    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (game_manager)
        {
            // This check runs first, so an attack or hurt phase still in progress can overwrite
            // the zero velocity later in the same frame.
            if (game_manager.cur_hp <= 0)
            {
                win = true;
                
                rb_boss3.velocity = new Vector2(0, 0);
                boss3_anim.SetBool("win", true);
                boss3_anim.SetBool("atacando", false);
                boss3_anim.SetBool("hurt", false);
            }
            // Walking only happens with no flag set, and anim_timer is reset here, so each attack
            // or hurt phase counts its 0.5 seconds from zero.
            if (!atacando && !danado && !win && !die)
            {
                anim_timer = 0f;
                rb_boss3.velocity = new Vector2(-speed, rb_boss3.velocity.y);
                boss3_anim.SetBool("atacando", false);
                boss3_anim.SetBool("hurt", false);
            }

            if (atacando)
            {
                boss3_anim.SetBool("atacando", true);
                // The lunge moves right at 2.5 times speed, opposite the leftward walk, and the
                // hurt recoil below uses 3 times speed.
                rb_boss3.velocity = new Vector2(speed * 2.5f, rb_boss3.velocity.y);
                anim_timer += Time.deltaTime;
                if (anim_timer >= 0.5f)
                {
                    atacando = false;
                }
            }
            // atacando and danado share anim_timer, so a hit during an attack makes the timer
            // advance twice per frame, and both phases end within a frame of each other.
            if (danado)
            {
                boss3_anim.SetBool("hurt", true);
                rb_boss3.velocity = new Vector2(speed * 3f, rb_boss3.velocity.y);
                anim_timer += Time.deltaTime;
                if (anim_timer >= 0.5f)
                {
                    danado = false;
                }
            }
            // This block comes after the attack and hurt blocks, so a dead boss's zero velocity
            // wins within the same frame.
            if (die)
            {
                rb_boss3.velocity = new Vector2(0, 0);
                boss3_anim.SetBool("dead", true);
                boss3_anim.SetBool("atacando", false);
                boss3_anim.SetBool("hurt", false);
            }
        }
    }

    /// <summary>
    /// Subtracts player_attack times 1, 1.5 or 3 for cur_attack 0, 1 or 2, and any other code
    /// leaves health unchanged. With attack_damage 20 and the strong attack, 200 hp drops by 60 per
    /// hit: 140, 80, 20, then -40, so the fourth hit kills.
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

        // The !die guard keeps the drops and retag to a single time even if more katana hits land
        // after death.
        if (puntos_vida <= 0 && !die)
        {
            die = true;
            
            Vector3 rewardBoss3 = new Vector3(transform.position.x + 1.5f, transform.position.y, transform.position.z);
            // With the collider made a trigger, contact with the player no longer raises
            // OnCollisionEnter2D, so the dead boss stops damaging the player.
            boss_collider.isTrigger = true;

            Instantiate(exp_drop, transform.position, transform.rotation);
            // Integer Random.Range excludes its maximum, so any element of reward_drop can be
            // picked, and an empty array would throw.
            Instantiate(reward_drop[Random.Range(0, reward_drop.Length)], rewardBoss3, transform.rotation);

            this.gameObject.tag = "DeadEnemy";
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        //colision con el jugador
        if (other.gameObject.tag == "Player")
        {
            atacando = true;
            // Damage is dealt once per collision entry, not for each frame the bodies stay in
            // contact.
            game_manager.CalcularDMG(poder_ataque);
        }
    }

    //colision con la katana del player

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Katana")
        {
            danado = true;
            CalcularDmg(game_manager.attack_damage);
        }
    }
}
