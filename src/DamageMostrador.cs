/*
 * Shows a floating damage number. On start it finds the GameManager and sets its Rigidbody2D
 * drifting up at 1.5 units per second. Each frame it shows attack_damage, scaled by the current
 * attack type and by 100, as an integer. Destruir removes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageMostrador : MonoBehaviour
{
    public GameManager game_manager;
    public Text damage_text;
    public Rigidbody2D rb_text;

    // Start is called before the first frame update
    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        rb_text.velocity = new Vector2(0, 1.5f);

    }

    // Update is called once per frame
    void Update()
    {
        if (game_manager)
        {
            // The value is recomputed every frame, so switching cur_attack while the popup is
            // alive changes the number it shows.
            if (game_manager.cur_attack == 0)
            {
                int damageNormal = (int)((game_manager.attack_damage) * 100f);
                damage_text.text = damageNormal.ToString();
            }
            if (game_manager.cur_attack == 1)
            {
                // The multipliers match the 1, 1.5 and 3 of CalcularDmg. For example,
                // attack_damage 0.25 with the medium attack gives 0.25 × 1.5 × 100 = 37.5, which
                // the int cast truncates to 37.
                int damageMedio = (int)((game_manager.attack_damage * 1.5f) * 100f);
                damage_text.text = damageMedio.ToString();
            }
            if (game_manager.cur_attack == 2)
            {
                int damageStrong = (int)((game_manager.attack_damage * 3f) * 100f);
                damage_text.text = damageStrong.ToString();
            }
        }


    }

    public void Destruir()
    {
        Destroy(this.gameObject);
    }
}
