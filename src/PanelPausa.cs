/*
 * Pause-screen version of the stat allocation. Start finds the GameManager by tag, Update
 * refreshes the four stat labels and the extra-point count every frame, and the upgrade buttons
 * are active only while extra points remain. SubirStats2 spends one extra point on one stat.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelPausa : MonoBehaviour
{
    public GameManager game_manager;
    public Text puntos_ataque;
    public Text puntos_defensa;
    public Text puntos_hp;
    /// <summary>
    /// This label displays Puntos_inteligencia, not a separate stamina value.
    /// </summary>
    public Text puntos_stamina;
    public Text puntos_extra;
    public GameObject[] botones_subir_stats;


    // Start is called before the first frame update
    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        

    }

    // Update is called once per frame
    void Update()
    {
        if(game_manager){
            puntos_ataque.text = game_manager.puntos_ataque.ToString();
            puntos_defensa.text = game_manager.puntos_defensa.ToString();
            puntos_hp.text = game_manager.Puntos_salud.ToString();
            puntos_stamina.text = game_manager.Puntos_inteligencia.ToString();
            puntos_extra.text = game_manager.extra_points.ToString();

            // The buttons are hidden once extra_points reaches zero, so the UI cannot offer
            // spending with nothing left.
            if(game_manager.extra_points > 0){
                for(int i = 0; i < botones_subir_stats.Length; i++){
                    botones_subir_stats[i].SetActive(true);
                }
            }else{
                for(int i = 0; i < botones_subir_stats.Length; i++){
                    botones_subir_stats[i].SetActive(false);
                }
            }


        }
    }
    


    /// <summary>
    /// Code 0 is attack, 1 defense, 2 health and 3 intelligence, and each accepted call costs
    /// exactly one point. Other codes, or having no extra points, leave everything unchanged.
    /// </summary>
    public void SubirStats2(int codigo){
        if(game_manager.extra_points > 0){
                if(codigo == 0){
                game_manager.puntos_ataque += 1;
                game_manager.extra_points-=1;
                }
                if(codigo == 1){
                    game_manager.puntos_defensa += 1;
                    game_manager.extra_points-=1;
                }
                if(codigo == 2){
                    game_manager.Puntos_salud += 1;
                    game_manager.extra_points-=1;
                }
                if(codigo == 3){
                    game_manager.Puntos_inteligencia += 1;
                    game_manager.extra_points-=1;
                }
        }
        
    }
}
