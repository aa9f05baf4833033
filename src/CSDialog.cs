/*
 * Steps through a fixed array of dialog lines. Update writes the line at num_mensaje into the Text
 * each frame, and each Pasar call advances the index. The call after the last line marks story
 * progress in GlobalManager and PlayerPrefs and starts a transition to the "Story-Main" scene.
 * AutoType appends a line one letter at a time, waiting velocidad_texto seconds between letters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CSDialog : MonoBehaviour
{
    public GlobalManager global_manager;
    public int num_mensaje = 0;
    public Text dialogo;
    public string[] lineas_dialogo;
    public float velocidad_texto = 2f;
    public Transiciones transiciones_script;
    public GameObject transiciones_obj;

    // Start is called before the first frame update
    void Start()
    {
        global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
    }

    
    void Update()
    {
        if (num_mensaje < lineas_dialogo.Length)
        {
            dialogo.text = lineas_dialogo[num_mensaje];
        }
    }

    public void Pasar()
    {
        if (global_manager)
        { 
            // The index runs from 0 up to Length. At Length, Update stops rewriting the text, so
            // the last line stays shown. With 3 lines, the third call reaches 3 and the fourth
            // starts the transition.
            if (num_mensaje < lineas_dialogo.Length)
            {
                num_mensaje += 1;
            }
            else if (num_mensaje == lineas_dialogo.Length)
            {
                // Progress is raised only from 0 to 1, so passing this dialog again later leaves a
                // higher saved progress untouched.
                if (global_manager.game_progress == 0)
                {
                    global_manager.game_progress++;
                    PlayerPrefs.SetInt("GameProgress", 1);
                }

                transiciones_obj.SetActive(true);
                transiciones_script.transicion_activa = false;
                transiciones_script.nombre_next_level = "Story-Main";
            }
        }
    }

    public IEnumerator AutoType()
    {
        if (num_mensaje < lineas_dialogo.Length)
        {
            foreach (char letter in lineas_dialogo[num_mensaje].ToCharArray())
            {
                dialogo.text += letter;
                yield return new WaitForSeconds(velocidad_texto);
            }
        }
    }
}
