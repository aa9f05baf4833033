/*
 * Shows the remaining arcade attempts. After four seconds in arcade mode it enables the transition
 * object with Arcade-Level as the next scene, and it repeats this on every frame afterwards. In
 * story mode it only shows the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LSManager : MonoBehaviour
{
    public GlobalManager global_manager;

    public Text texto_cant_vidas;
    float timer;
    public Transiciones transiciones_script;
    public GameObject transiciones_obj;

    void Start()
    {
        global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
    }
	
	void Update ()
    {
        if (global_manager)
        {
            texto_cant_vidas.text = "Intentos Restantes : " + global_manager.cur_lives.ToString();

            timer += Time.deltaTime;

            if (timer >= 4)
            {
                if (!global_manager.game_story)
                {
                    transiciones_obj.SetActive(true);
                    transiciones_script.transicion_activa = false;
                    transiciones_script.nombre_next_level = "Arcade-Level";
                }
            }
        }
	}
}
