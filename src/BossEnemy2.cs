/*
 * Plays a two-animator boss from three public flags set elsewhere. is_dead sets IsDead on both
 * animators. attack and hurt each hold their animator bool for 0.4 seconds using one shared timer,
 * and each flag clears the other.
 */
using UnityEngine;

public class BossEnemy2 : MonoBehaviour
{
    public bool is_dead, attack, hurt;
    public Animator caballo_anim, boss_anim;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
        if(is_dead)
        {
            caballo_anim.SetBool("IsDead", true);
            boss_anim.SetBool("IsDead", true);
        }

        if(attack)
        {
            boss_anim.SetBool("Attack", true);
            hurt = false;
            
            timer += Time.deltaTime;
            if(timer >= 0.4f)
            {
                attack = false;
                timer = 0f;
                // The early return skips the hurt block for this frame, so on the frame an attack
                // ends the Hurt bool is left as it was.
                return;
            }
        }
        else
        {
            boss_anim.SetBool("Attack", false);
        }

        if(hurt)
        {
            boss_anim.SetBool("Hurt", true);
            attack = false;
            
            timer += Time.deltaTime;
            if (timer >= 0.4f)
            {
                hurt = false;
                timer = 0f;
            }
        }
        else
        {
            boss_anim.SetBool("Hurt", false);
        }

    }
}
