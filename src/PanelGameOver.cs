/*
 * Drives stat allocation on the game-over screen. Start finds the scene's GameManager by tag, and
 * every frame Update copies its attack, defense, health, intelligence and unspent extra points
 * into the labels. The upgrade buttons and the extra-points alert are shown only while
 * extra_points is above zero, so they disappear on the frame after the last point is spent.
 * ActivarAtributos and RegresarPrincipal swap between the main panel and the attributes panel, and
 * SubirStats moves one extra point into a chosen stat.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelGameOver : MonoBehaviour
{

    public GameManager game_manager;
    public GlobalManager global_manager;
    public GameObject panel_principal, panel_atributos,extrapoints_alarm;
    public Text text_pts_ataque,text_pts_defensa,text_pts_hp,text_pts_mana,text_puntos_extra;
    public GameObject[] botones_subir_stats;


    // Start is called before the first frame update
    void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();


    }

    // Update is called once per frame
    void Update()
    {
        // Unity's object truth test is false for a missing or destroyed GameManager, so the panel
        // stops refreshing in that case.
        if(game_manager){
            text_pts_ataque.text = game_manager.puntos_ataque.ToString();
            text_pts_defensa.text = game_manager.puntos_defensa.ToString();
            text_pts_hp.text = game_manager.Puntos_salud.ToString();
            text_pts_mana.text = game_manager.Puntos_inteligencia.ToString();
            text_puntos_extra.text = game_manager.extra_points.ToString();

            if(game_manager.extra_points > 0){
                extrapoints_alarm.SetActive(true);
                for(int i = 0; i < botones_subir_stats.Length; i++){
                    botones_subir_stats[i].SetActive(true);
                }
            }else{
                extrapoints_alarm.SetActive(false);
                for(int i = 0; i < botones_subir_stats.Length; i++){
                    botones_subir_stats[i].SetActive(false);
                }
            }


        }
    }
    public void ActivarAtributos(){
        panel_principal.SetActive(false);
        panel_atributos.SetActive(true);
    }
    public void RegresarPrincipal(){
        panel_principal.SetActive(true);
        panel_atributos.SetActive(false);
    }

    /// <summary>
    /// Codes 0 to 3 map to attack, defense, health and intelligence, and any other code changes
    /// nothing, as does having no extra points. Example: with 2 extra points, two calls with code 0
    /// raise attack by 2 and leave 0 points, and a third call is ignored.
    /// </summary>
    public void SubirStats(int codigo){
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
