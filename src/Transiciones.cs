/*
 * Animates a full-screen fill. With transicion_activa true, contador counts down from 1 and hides
 * this object once it drops below 0; with it false, contador counts up and loads nombre_next_level
 * once it passes 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Transiciones : MonoBehaviour
{

    public Image transicion_image;
    private float contador = 1;
    public string nombre_next_level;
    public bool transicion_activa = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transicion_image.fillAmount = contador;
        if(contador < 0){
            contador = 0;
            gameObject.SetActive(false);
            return;
        }
        if(contador > 1){
            SceneManager.LoadScene(nombre_next_level);
        }
        // The counter changes by one unit per second, so each direction takes about a second.
        if(transicion_activa){
            contador -= Time.deltaTime;            
        }else{
            contador += Time.deltaTime;
        }
    }
}
