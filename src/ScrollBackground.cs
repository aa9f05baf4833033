/*
 * Scrolls this renderer's texture sideways by adding to an offset each frame. Scrolling pauses
 * while the player attacks or is hurt, and stops when health is exactly zero or the mission is
 * complete.
 */
using UnityEngine;

public class ScrollBackground : MonoBehaviour
{
    public float speedX = 0.5f;
    private float temp_speed;
    private float atacando_speed;
    private float movimientoX;
    public PlayerBehaviour player_script;
    public GameManager game_manager;

    // Start is called before the first frame update
    void Start()
    {
        player_script = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBehaviour>();
        game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // speedX is overwritten every frame, so its starting value is kept here and restored after
        // an attack.
        temp_speed = speedX;
        atacando_speed = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        
        if(player_script){
            if(player_script.atacando || player_script.danado){
                speedX = atacando_speed;
            }else{
                speedX = temp_speed;
            }

            if(game_manager){
                if(game_manager.cur_hp == 0 || game_manager.mision_completed){
                    speedX = 0;
                }
            }
            

        }
        
        // Example: at 0.5 per second, two seconds move the offset by 1.0, which is one full
        // texture width.
        movimientoX+= Time.deltaTime * speedX;
            Vector2 offset = new Vector2(movimientoX, 0f);
            Renderer rend = gameObject.GetComponent<Renderer>();
            rend.material.mainTextureOffset = offset;
            
    }

}
