/*
 * Runs one tutorial mission. The instructions image appears two seconds after the scene starts,
 * and CerrarTuto closes it and begins checking the mission's goal each frame. MisionCumplida marks
 * the mission done and shows the victory panel. Depending on the mission, the script toggles the
 * enemy spawner, and from mission 5 it switches to the boss spawner once the difficulty cap is
 * reached. Seguir saves progress and starts the Transiciones fade that loads the story scene.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{

    public PlayerBehaviour player_behaviour;
    public GameManager game_manager;
    public GlobalManager global_manager;
    public int num_mision;
    public Animator tuto_anim;
    public GameObject tuto_imagen;
    public bool tuto_iniciado = false;
    private float timer;

    public GameObject panel_juego, panel_victoria;


    public Transiciones transiciones_script;
    public GameObject transiciones_obj;


    public GameObject instanciador_enemigos;
    public int max_dificultad;
    public GameObject InstanciadorBoss;
    // Start is called before the first frame update
    void Start()
    {
        global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!tuto_iniciado){
            timer+= Time.deltaTime;
            if(timer >= 2){
                tuto_imagen.SetActive(true);
            }
        }else{
            timer = 0;
            if(num_mision == 1 && player_behaviour.atacando){
                MisionCumplida();
            }
            if(num_mision == 2){
                if(GameObject.FindGameObjectWithTag("TutoOBJ")){
                    instanciador_enemigos.SetActive(false);
                    MisionCumplida();
                }else{
                    instanciador_enemigos.SetActive(true);
                }
                
            }
            if(num_mision == 3 && game_manager.cur_attack == 1 && player_behaviour.atacando){
                MisionCumplida();
            }
            // Mission 4 completes once any stat point has been assigned and Time.timeScale is
            // exactly 1. While all four stats are zero, the spawner stays on.
            if(num_mision == 4){
                if(game_manager.puntos_ataque > 0 || game_manager.puntos_defensa > 0 || game_manager.Puntos_inteligencia >0 || game_manager.Puntos_salud > 0){
                    if(Time.timeScale == 1f){
                        instanciador_enemigos.SetActive(false);
                        MisionCumplida();
                    }
                   
                }
                if(game_manager.puntos_ataque == 0 && game_manager.puntos_defensa == 0 && game_manager.Puntos_inteligencia ==0 && game_manager.Puntos_salud == 0){
                        instanciador_enemigos.SetActive(true);
                }
            }
            // An object tagged TutoOBJ ends the mission. Otherwise enemies spawn until dificultad
            // reaches max_dificultad, and then the boss spawner takes over.
            if(num_mision >= 5){
                if(GameObject.FindGameObjectWithTag("TutoOBJ")){
                    instanciador_enemigos.SetActive(false);
                    MisionCumplida();
                }else{
                    if(max_dificultad > game_manager.dificultad){
                        instanciador_enemigos.SetActive(true);
                    }
                    if(max_dificultad == game_manager.dificultad){
                        instanciador_enemigos.SetActive(false);
                        this.InstanciadorBoss.SetActive(true);
                    }
                }
                   
            }

        }
    }


    public void CerrarTuto(){
        tuto_iniciado = true;
        this.tuto_anim.SetBool("Close", true);
    }
    /// <summary>
    /// This is called every frame while a goal holds, and repeating it sets the same flag and
    /// panel. The flag also stops the scrolling background and plays the player's win animation.
    /// </summary>
    public void MisionCumplida(){
        game_manager.mision_completed = true;
        panel_victoria.SetActive(true);
    }

    public void Seguir(){
        if(global_manager){
            // Progress is only ever raised: with game_progress 2 on mission 2 it becomes 3, but
            // with game_progress 3 it stays at 3.
            if(global_manager.game_progress <= num_mision){
                PlayerPrefs.SetInt("GameProgress",(num_mision+1));
                global_manager.game_progress = (num_mision+1);
            }

            transiciones_obj.SetActive(true);
            transiciones_script.transicion_activa = false;
            transiciones_script.nombre_next_level="Story-Main";
        }
       
    }
}
