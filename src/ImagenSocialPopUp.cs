/*
 * Handles the social and shop pop-up buttons: Regresar plays the click sound and sets the
 * Animator's Close flag, and the Cerrar methods clear the MainMenuManager flags that keep each
 * screen shown.
 */
using UnityEngine;

public class ImagenSocialPopUp : MonoBehaviour
{
    public GlobalManager global_manager;
    public MainMenuManager main_manager;
    public Animator animation_pop_up;

    void Start()
    {
        global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
    }
	
	void Update ()
    {
		
	}

    public void CerrarPU()
    {
        main_manager.social = false;
    }
    public void CerrarTienda()
    {
        main_manager.shop = false;
    }

    public void Regresar()
    {
        global_manager.sonido_btn.Play();
        animation_pop_up.SetBool("Close", true);
    }
}
