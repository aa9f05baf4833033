/*
 * Highlights one attack button. Each instance compares its cod_ataque with GameManager.cur_attack
 * every frame and swaps between the selected and unselected sprite. SelectAttack writes a new
 * attack code into the GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackState : MonoBehaviour
{
    //cod_ataque -> 0: Ataque normal, 1: Ataque Medio, 2: Ataque Strong
    public Image attack_image;
    public int cod_ataque;
    [HideInInspector]
    public GameManager game_manager;

    public Sprite ataque_selected;
    public Sprite ataque_unselected;
    
    private void Start()
    {
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void Update()
    {
        if (game_manager)
        {
            if(cod_ataque == game_manager.cur_attack)
            {
                attack_image.sprite = ataque_selected;
            }
            else
            {
                attack_image.sprite = ataque_unselected;
            }
        }
    }

    public void SelectAttack(int codigo_ataque)
    {
        if (game_manager)
        {
            // Once mision_completed is set, the attack choice stays frozen at its last value.
            if(game_manager.mision_completed == false)
            {
                game_manager.cur_attack = codigo_ataque;
            }
        }
    }

}
