/*
 * Flies an experience orb to the HUD experience bar, steering toward it each frame, and adds
 * exp_otorgada to the player's experience on arrival. On Start it spawns a text object linked back
 * to this orb.
 */
using UnityEngine;

public class OrbsBehaviour : MonoBehaviour
{
    public GameManager game_manager;
    public float speed;
    float cur_speed;
    public Rigidbody2D orb_rb;
    public Transform exp_bar;
    public GameObject exp_text;

    public float exp_otorgada = 2;

    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        exp_bar = GameObject.FindGameObjectWithTag("Exp-Bar").GetComponent<Transform>();
        Instantiate(exp_text, transform.position, transform.rotation).GetComponent<ExpMostrador>().orbs_expe = this;
    }

    void Update()
    {
        if (game_manager)
        {
            float angle = 0;

            // Ramps toward speed at 40 units per second, then hovers around it.
            if (cur_speed < speed)
            {
                cur_speed += Time.deltaTime * 40;
            }
            else
            {
                cur_speed -= Time.deltaTime * 40;
            }


            // Turns the orb so its local up axis points at the bar, then moves along that axis.
            // Example: a bar at local (1, 0) gives 90°, a -90° turn, so the orb faces right.
            Vector3 relative = transform.InverseTransformPoint(exp_bar.position);
            angle = Mathf.Atan2(relative.x, relative.y) * Mathf.Rad2Deg;
            transform.Rotate(0, 0, -angle);
            Vector3 rotacion = transform.TransformDirection(new Vector3(0, cur_speed, 0));
            orb_rb.velocity = rotacion;

            if (Vector3.Distance(transform.localPosition, exp_bar.localPosition) <= 0.5f)
            {
                game_manager.cur_exp_player += exp_otorgada;
                Destroy(gameObject);
            }
        }
    }
}
