/*
 * Moves a minion right at speed while the player lives and the mission runs, and at triple speed
 * once the player dies or the mission completes. It is destroyed on touching a Borde trigger.
 */
using UnityEngine;

public class MinionScript : MonoBehaviour
{
    public GameManager game_manager;
    public Rigidbody2D rb_miniom;
    public float speed = 2.5f;

    // Use this for initialization
    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (game_manager)
        {
            if (game_manager.cur_hp > 0 && game_manager.mision_completed == false)
            {
                // Velocity is reassigned every frame, overriding physics forces.
                rb_miniom.velocity = Vector2.right * speed;
            }
            if (game_manager.cur_hp <= 0 || game_manager.mision_completed == true)
            {
                rb_miniom.velocity = Vector2.right * (speed * 3);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Borde")
        {
            Destroy(gameObject);
        }
    }
}
