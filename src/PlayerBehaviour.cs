/*
 * Controls the samurai. Clicking on the player starts one of three sword attacks, chosen by
 * GameManager.cur_attack and paid for with mana. Update times each attack, the hurt state and the
 * blood overlay, and drives the Animator parameters. Touching an enemy sets the hurt state, which
 * blocks new attacks for 0.3 seconds. The script also reflects GameManager state, playing the
 * death animation at zero health and the win animation when the mission is done. Other scripts
 * read atacando and danado to pause the background and to detect attacks in the tutorial.
 */
using UnityEngine;

public class PlayerBehaviour : MonoBehaviour
{
    public GameManager game_manager;
    public int hits;
    //Tiempo para hacer 1 ataque
    public float timer;
    public float max_time = 0.25f;
    public Animator anim_player;
    public bool atacando;
    public bool danado;
    private float hurt_time;

    public bool enemy_hit;
    private float blood_timer;

    public AudioSource samurai_grunt;
    public AudioSource samurai_dolor;
    public AudioSource ataque1_sangre;
    

    // Start is called before the first frame update
    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

    }

    // Update is called once per frame
    void Update()
    {

        anim_player.SetInteger("Hits", hits);
        // Every attack lasts 0.45 seconds. Once that time passes, hits returns to 0, and only then
        // can OnMouseDown start the next attack.
        if(hits > 0){
            if(hits == 1){
                max_time = 0.45f;
            }
            if(hits == 2){
                max_time = 0.45f;
            }
            if(hits == 3){
                max_time = 0.45f;
            }

            timer+= Time.deltaTime;
            if(timer >= max_time){
                hits = 0;
                atacando = false;
                anim_player.SetBool("Atacado", false);
                timer = 0;

            }
        }


        if(danado){
            hurt_time += Time.deltaTime;
                if(hurt_time >= 0.3f){
                    anim_player.SetBool("Atacado", false);
                    hurt_time = 0;
                    danado = false;
                    
                }
        }

        if(game_manager){
            enemy_hit = game_manager.enemy_hitted;

            if(game_manager.cur_hp <= 0){
                anim_player.SetBool("Muerto",true);
            }
            
            if(game_manager.mision_completed){
                anim_player.SetBool("Win", true);
            }
        }
        // enemy_hit mirrors GameManager.enemy_hitted. While it is set, animator layer 1 is shown,
        // and after 0.5 seconds the flag is cleared, so on the next frame the layer is hidden and
        // blood_timer resets.
        if(enemy_hit){
            anim_player.SetLayerWeight(1,1);
            blood_timer+= Time.deltaTime;
            if(blood_timer >= 0.5f){
                game_manager.enemy_hitted = false;
            }

        }else{
            anim_player.SetLayerWeight(1,0);
            blood_timer = 0f;
        }
        
        
    }

    void SonidoAtaqueConSangre(){
        ataque1_sangre.Play();

    }

    void OnCollisionEnter2D(Collision2D other) {

        if(other.gameObject.tag == "Enemy"){
            anim_player.SetBool("Atacado", true);
            samurai_dolor.Play();
            game_manager.enemy_hitted = false;
            danado = true;

        }
        
    }

    void  OnMouseDown() {
        if(game_manager){
            if(game_manager.cur_hp > 0){
                // ataque recto de espada 
                if(game_manager.cur_attack == 0 && game_manager.cur_mana >= 2.5f && !danado && hits == 0){
                hits = 1;
                samurai_grunt.Play();
                atacando = true;
                anim_player.SetBool("Atacado", false);
                blood_timer = 0f;
                game_manager.cur_mana-= 2.5f;
            
                }
                // ataque espada en V
                if(game_manager.cur_attack == 1 && game_manager.cur_mana >= 5f && !danado && hits == 0){
                    hits = 2;
                    samurai_grunt.Play();
                    atacando = true;
                    anim_player.SetBool("Atacado", false);
                    blood_timer = 0f;
                    game_manager.cur_mana-= 5f;
                }
                // ataque horizontal espada
                if(game_manager.cur_attack == 2 && game_manager.cur_mana >= 10 && !danado && hits == 0){
                hits =3;
                samurai_grunt.Play();
                atacando = true;
                anim_player.SetBool("Atacado", false);
                blood_timer = 0f;
                game_manager.cur_mana-= 10;
                }
            }
        }
        
    }

}
