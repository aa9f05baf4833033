/*
 * Scrolls an object left, holding it still while the player is attacking or hurt, and stopping it
 * while the player is dead or the mission is complete. It is destroyed once it is more than 30
 * units from the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectsScripts : MonoBehaviour
{
    public Rigidbody2D rb_object;
    public GameManager game_manager;
    public PlayerBehaviour player_script;
    public Transform player_trans;
    public float speed;
    float temp_speed;
    float atacando_speed;
    float temp_autodes;
    bool player_vivo;

    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        player_script = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBehaviour>();
        player_trans = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        // Keeps the inspector speed as the moving speed, because speed itself is overwritten every
        // frame.
        temp_speed = speed;
        atacando_speed = 0;
    }

    void Update()
    {
        if (player_script)
        {
            if (player_script.atacando == false && player_script.danado == false)
            {
                speed = temp_speed;
            }
            else
            {
                speed = atacando_speed;
            }

            if (game_manager)
            {
                if (game_manager.cur_hp > 0 && game_manager.mision_completed == false)
                {
                    rb_object.velocity = Vector2.left * speed;
                    temp_autodes += Time.deltaTime;
                }

                if (game_manager.cur_hp <= 0 || game_manager.mision_completed == true)
                {
                    rb_object.velocity = Vector2.left * 0;
                    temp_autodes = 0;
                }
            }
        }

        // This check needs only the player's transform, not PlayerBehaviour.
        if (player_trans && Vector2.Distance(transform.position, player_trans.position) > 30)
        {
            Destroy(gameObject);
        }
    }
}
